/*
 * Shows the bug when Q515 is saved as done. It also reports the Bug step to Loc05EnergyContainers,
 * which may complete its set of three steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Bug : MonoBehaviour
{
	public static Loc05Bug Instance;
	private Animator anim;

	public GameObject plate;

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
		if (ProfileManager.Instance.loc05States.Q515Done)
		{
			Loc05EnergyContainers.Instance.StepDone ("Bug");
			Instance.ShowBug ();
		}
	}
		
	public void ShowBug()
	{
		anim.SetBool ("OnLoc", true);
	}
}
