/*
 * Toy with a minigame: the button listener is added at start, but ShowMG loads minigame 2 only
 * once Q508 is done. Q508 removes the slot and shows the hand and pointer. mg02 then shows the
 * magic ball, hides the pointer and removes the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Toy : MonoBehaviour
{
	public static Loc05Toy Instance;
	private Animator anim;

	public GameObject slot;
	public GameObject toyHand;
	public GameObject magicBall;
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
		anim = GetComponent<Animator> ();
		mgButton.GetComponent<Button> ().onClick.AddListener (() => 
			{
				ShowMG();
			});

		if (ProfileManager.Instance.loc05States.Q508Done)
		{
            DeleteSlot ();
            ShowHand (true);
			ShowMGPointer (true);
		}
		// Runs after the Q508 branch, so the pointer it just showed is hidden again when the
		// minigame is finished.
		if (ProfileManager.Instance.loc05States.mg02Done)
		{
			DeleteMG ();
		}
	}

	public void ShowHand(bool value)
	{
		toyHand.SetActive (value);
	}

	/// <summary>
	/// The MoveBall trigger fires whatever value is passed.
	/// </summary>
	public void ShowMagicBall(bool value)
	{
		magicBall.SetActive (value);
		anim.SetTrigger ("MoveBall");
	}

	private void ShowMG()
	{
		if (ProfileManager.Instance.loc05States.Q508Done)
		{
			Loc05MGManager.Instance.LoadMG (2);
		}
	}

	public void DeleteSlot()
	{
		Destroy (slot);
	}

	public void DeleteMG()
	{
        ShowMagicBall (true);
		ShowMGPointer (false);
		Destroy (mgButton);
	}

	public void ShowMGPointer(bool value)
	{
		mgPointer.SetActive (value);
	}
}
