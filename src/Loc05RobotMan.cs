/*
 * Restores the robot man. Q512 shows the hand and renames the body. Q513 shows the tiny dancer and
 * reports the TinyDancer step to Loc05EnergyContainers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05RobotMan : MonoBehaviour
{
	public static Loc05RobotMan Instance;

	public GameObject hand;
	public GameObject body;
	public GameObject tinyDancer;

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
		if (ProfileManager.Instance.loc05States.Q512Done)
		{
			ShowHand (true);
			RenameRobot();
		}
		// Relies on Loc05EnergyContainers.Instance, which its Awake sets before any Start runs.
		if (ProfileManager.Instance.loc05States.Q513Done)
		{
			ShowTinyDancer (true);
			Loc05EnergyContainers.Instance.StepDone ("TinyDancer");
		}
	}

	public void ShowHand(bool value)
	{
		hand.SetActive (value);
	}

	public void ShowTinyDancer(bool value)
	{
		tinyDancer.SetActive (value);
	}

	public void RenameRobot()
	{
		body.name = "Q513_RobotMan";
	}
}
