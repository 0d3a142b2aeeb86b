/*
 * Capsule minigame: after Q514 the pointer shows and the capsule loads minigame 5 on click; after
 * mg05 the capsule and pointer are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05TinyDancer : MonoBehaviour
{
	public static Loc05TinyDancer Instance;

	public GameObject capsule;

	public GameObject mgPointer;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start()
	{
		if (ProfileManager.Instance.loc05States.Q514Done)
		{
			ShowMGPointer (true);
			AddListener ();
		}
		if (ProfileManager.Instance.loc05States.mg05Done)
		{
			ShowCapsule (false);
			ShowMGPointer (false);
		}
	}

	/// <summary>
	/// Each call attaches one more listener to the capsule's button.
	/// </summary>
	public void AddListener()
	{
		capsule.GetComponent<Button> ().onClick.AddListener (() =>
			{
				ShowMG ();
			});
	}

	public void ShowCapsule(bool value)
	{
		capsule.SetActive (value);
	}

	private void ShowMG()
	{
		Loc05MGManager.Instance.LoadMG (5);
	}

	public void ShowMGPointer(bool value)
	{
		mgPointer.SetActive (value);
	}
}
