/*
 * Handles the jukebox minigame. Until minigame 3 is saved as done, its button loads that minigame.
 * Once it is done, DeleteMG removes the button and pointer and swaps the closed model for the
 * opened one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Jukebox : MonoBehaviour
{
	public static Loc05Jukebox Instance;
	public GameObject opened;
	public GameObject closed;
	public GameObject mgButton;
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
		// On a finished save no listener is added, because DeleteMG destroys the button.
		if (ProfileManager.Instance.loc05States.mg03Done)
		{
			DeleteMG ();
		} 
		else 
		{
			mgButton.GetComponent<Button> ().onClick.AddListener (() => 
				{
					ShowMG();
				});
		}
	}

	public void OpenDoor(bool value)
	{
		opened.SetActive (value);
		closed.SetActive (!value);
	}

	private void ShowMG()
	{
		Loc05MGManager.Instance.LoadMG (3);
	}

	public void ShowMGPointer(bool value)
	{
		mgPointer.SetActive (value);
	}

	public void DeleteMG()
	{
		Destroy (mgButton);
		ShowMGPointer (false);
		OpenDoor (true);
	}
}
