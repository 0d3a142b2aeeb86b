/*
 * Robot with a lever: every lever click plays the lowering animation, and once allDone is set by
 * Loc05EnergyContainers the click also raises the robot. GoUp disables the lever, completes Q510
 * in the journal, adds Q511 and gives the robot a Slot. Start calls GoUp directly when Q510 is
 * saved as done.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05RobotGirl : MonoBehaviour
{
	public static Loc05RobotGirl Instance;
	private Animator anim;

	public bool allDone;

	public Button lever;
	public GameObject robot;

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

		if (ProfileManager.Instance.loc05States.Q510Done)
		{
			GoUp ();
		}

		lever.onClick.AddListener (() =>
			{
				LowerLever();
			});
	}

	public void LowerLever()
	{
		anim.SetTrigger ("LowerLever");
		if (allDone)
		{
			GoUp ();
		}
	}

	public void AddSlot()
	{
		robot.AddComponent<Slot>();
	}

	public void GoUp()
	{
		anim.SetTrigger ("GoUp");
		lever.interactable = false;

		Journal.Instance.ActionQuest ("Q510", "mg_5_lever", "");
		Journal.Instance.AddNewQuestByID ("Q511");
		AddSlot ();
	}

	public void ShowHeart()
	{
		anim.SetTrigger ("ShowHeart");
	}
}
