/*
 * Restores and drives a slot machine prop from saved quest flags. Q505 marks the sevens placed and
 * renames the slot. Q505_2 removes the slot, enables the number, lowers the lever, and shows the
 * opened curtain and the lever.
 */
using UnityEngine;
using UnityEngine.Events;

public class Loc05Bandit : MonoBehaviour
{
	public static Loc05Bandit Instance;
	private Animator anim;

	public GameObject slot;
	public bool sevensPlaced;
	public bool leverPlaced;
    public GameObject curtainOpened;
    public GameObject curtainClosed;
	public GameObject lever;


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

		if (ProfileManager.Instance.loc05States.Q505Done)
		{
			PlaceSevens (true);
			RenameSlot ();
		}
		// Runs after the Q505 branch, so sevensPlaced is already set when LowerLever checks it.
		if (ProfileManager.Instance.loc05States.Q505_2Done)
		{
            DeleteSlot ();
            EnableSeven ();
            LowerLever ();
            OpenCurtain (true);
			PlaceLever (true);
			ShowLever (true);
			OpenCurtain (true);
		}

	}

	public void RenameSlot()
	{
		slot.name = "Q505_2_Bandit";
	}

	public void OpenCurtain(bool value)
	{
		curtainOpened.SetActive (value);
		curtainClosed.SetActive (!value);
	}

	public void ShowLever(bool value)
	{
		lever.SetActive (value);
	}

	/// <summary>
	/// The save string is written whatever value is passed; only the field follows the argument.
	/// </summary>
	public void PlaceSevens(bool value)
	{
		SaveManager.Instance.SaveString ("Loc05BanditSevens", "Done");
		sevensPlaced = value;
	}

	public void PlaceLever(bool value)
	{
		SaveManager.Instance.SaveString ("Loc05BanditLever", "Done");
		leverPlaced = value;
	}

	public void EnableSeven()
	{
		anim.SetBool ("EnableNumber", true);
	}

	/// <summary>
	/// The curtain opens here only if the sevens were placed first.
	/// </summary>
	public void LowerLever()
	{
		anim.SetTrigger ("LowerLever");
		if (sevensPlaced)
		{
			OpenCurtain (true);
		}
	}

	public void DeleteSlot()
	{
		Destroy (slot);
	}
}
