/*
 * Tracks an energy panel with two fills. The blue fill goes to full once minigame 4 is done
 * through DeleteMG. The red fill goes to full once the Bug, TinyDancer and Lamps steps are all
 * done, which also sets allDone on Loc05RobotGirl so its lever can raise the robot. Start restores
 * both fills from the profile, and StepDone records steps during play or when other objects replay
 * their saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc05EnergyContainers : MonoBehaviour
{
	public static Loc05EnergyContainers Instance;
	private Animator anim;

	public Button panel;
	public Image blueFill;
	public Image redFill;

	private bool lampsDone;
	private bool bugDone;
	private bool tinyDancerDone;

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
		panel.GetComponent<Button> ().onClick.AddListener (() => 
			{
				ShowMG();
			});

		if (ProfileManager.Instance.loc05States.bug)
		{
			bugDone = true;
		}
		if (ProfileManager.Instance.loc05States.tinyDancer)
		{
			tinyDancerDone = true;
		}
		if (ProfileManager.Instance.loc05States.lamps)
		{
			lampsDone = true;
		}

		if (ProfileManager.Instance.loc05States.mg04Done)
		{
			ShowMGPointer (false);
			ChangeBlueFill (1);
		}
		// Same test as Check but without adding quest Q510, so restoring a finished state does not
		// add that quest again.
		if (lampsDone && tinyDancerDone && bugDone)
		{
			ChangeRedFill (1);
			Loc05RobotGirl.Instance.allDone = true;
		}
	}

	public void ChangeRedFill(float amount)
	{
		redFill.fillAmount = amount;
	}

	public void ChangeBlueFill(float amount)
	{
		blueFill.fillAmount = amount;
	}

	private void ShowMG()
	{
		Loc05MGManager.Instance.LoadMG (4);
	}

	public void DeleteMG()
	{
		ShowMGPointer (false);
		ChangeBlueFill (1);
		Journal.Instance.AddNewQuestByID ("Q512");
		Journal.Instance.AddNewQuestByID ("Q515");
		Journal.Instance.AddNewQuestByID ("Q516");
		// Destroy on the Button removes only that component; the panel's GameObject itself
		// remains.
		Destroy (panel);
	}

	public void ShowMGPointer(bool value)
	{
		mgPointer.SetActive (value);
	}

	public void StepDone(string stepID)
	{
		switch (stepID) 
		{
		case "Bug":
			ProfileManager.Instance.loc05States.bug = true;
			bugDone = true;
			break;
		case "TinyDancer":
			ProfileManager.Instance.loc05States.tinyDancer = true;
			tinyDancerDone = true;
			break;
		case "Lamps":
			ProfileManager.Instance.loc05States.lamps = true;
			lampsDone = true;
			break;
		}
		// Check runs after every call, including one with an unknown stepID.
		Check ();
	}

	private void Check()
	{
		if (lampsDone && tinyDancerDone && bugDone)
		{
			ChangeRedFill (1);
			Journal.Instance.AddNewQuestByID ("Q510");
			Loc05RobotGirl.Instance.allDone = true;
		}
	}
}
