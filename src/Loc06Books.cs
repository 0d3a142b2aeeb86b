/*
 * Books with a key: Q617 removes the slot and shows the minigame loader, and mg03 hides the loader
 * and shows the key. A click on the loader always loads minigame 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc06Books : MonoBehaviour
{
	public static Loc06Books Instance;

	public GameObject slot;
	public GameObject mgLoader;
	public GameObject key;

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
		if (ProfileManager.Instance.loc06States.Q617Done)
		{
			DestroySlot ();
			ShowMGLoader (true);
		}
		if (ProfileManager.Instance.loc06States.mg03Done)
		{
			ShowMGLoader (false);
			ShowKey (true);
		}

		// Added even when the loader is inactive, so it works once the loader is shown.
		mgLoader.GetComponent<Button> ().onClick.AddListener (ShowMG);
	}

	private void ShowMG()
	{
		Loc06MGManager.Instance.LoadMG (3);
	}

	public void ShowKey(bool value)
	{
		key.SetActive (value);
	}

	public void ShowMGLoader(bool value)
	{
		mgLoader.SetActive (value);
	}

	public void DestroySlot()
	{
		Destroy (slot);
	}
}
