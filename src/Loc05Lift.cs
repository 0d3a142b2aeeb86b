/*
 * Drives the lift between two camera locations. Start shows the block after Q504. After both Q504
 * and Q506 it also shows both buttons and turns the lift into a clickable transition. Each click
 * then flips the GoUp animator flag and moves the camera to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Lift : MonoBehaviour
{

	public static Loc05Lift Instance;
	private Animator anim;

	public GameObject block;
	public GameObject greenB;
	public GameObject redB;

	public GameObject lift;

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
		// Set before any Start: Loc05Camera's Start may already move the lift to the saved level.
		anim = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start()
	{
		anim = GetComponent<Animator> ();

		if (ProfileManager.Instance.loc05States.Q504Done)
		{
			ShowBlock (true);
		}
		if (ProfileManager.Instance.loc05States.Q504Done && ProfileManager.Instance.loc05States.Q506Done)
		{
			ShowGreenButton (true);
			ShowRedButton (true);
			CreateTransitionToC ();
		}
	}

	public void ToArea()
	{
		// Flips first and then reads the new value: false becomes true and goes to location 3, and
		// true becomes false and goes to location 2.
		anim.SetBool ("GoUp", !anim.GetBool ("GoUp"));

		if (anim.GetBool ("GoUp"))
		{
			Loc05Camera.Instance.ChangeLocation (3);
		}
		else
		{
			Loc05Camera.Instance.ChangeLocation (2);
		}
	}

	public void MoveLift(bool value)
	{
		anim.SetBool ("GoUp", value);
	}

	public void ShowBlock(bool value)
	{
		block.SetActive (value);
	}

	public void ShowGreenButton(bool value)
	{
		greenB.SetActive (value);
	}

	public void ShowRedButton(bool value)
	{
		redB.SetActive (value);
	}

	public void CreateTransitionToC()
	{
		// Replaces the Slot component with a cursor transition and a click listener that toggles
		// the lift through ToArea.
		Destroy (lift.GetComponent <Slot>());
		lift.AddComponent<CursorTransitionChanger> ();
		lift.GetComponent<Button> ().onClick.AddListener (() => 
			{
				ToArea ();
			});
	}

	public void RenameLift()
	{
		lift.name = "Q506_Lift";
	}
}
