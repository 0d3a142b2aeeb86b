/*
 * Sphinx minigame: the click listener is always attached, but ShowMG loads minigame 1 only after
 * Q503 and before mg01 is done. At start, Q503 shows the gems and pointer, and mg01 then hides the
 * pointer and shows the key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Sphinx : MonoBehaviour
{
	public static Loc05Sphinx Instance;

	public GameObject gems;
	public GameObject key;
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
		GetComponent<Button> ().onClick.AddListener (() => 
		{
		ShowMG();
		});

		if (ProfileManager.Instance.loc05States.Q503Done)
		{
			ShowGems ();
			ShowMGPointer (true);
		}
		// Checked after Q503, so a finished minigame leaves the pointer hidden even though the
		// Q503 branch just showed it.
		if (ProfileManager.Instance.loc05States.mg01Done)
		{
			ShowMGPointer (false);
			ShowKey ();
		}
	}

	public void ShowMG()
	{
		if (ProfileManager.Instance.loc05States.Q503Done &&!ProfileManager.Instance.loc05States.mg01Done)
		{
			Loc05MGManager.Instance.LoadMG (1);
		}
	}

	public void ShowKey()
	{
		key.SetActive (true);
	}

	public void ShowGems()
	{
		gems.SetActive (true);
	}

	public void ShowMGPointer(bool value)
	{
		mgPointer.SetActive (value);
	}
}
