/*
 * Ends the location. Check waits for both Q614 and Q615, then switches the camera to a cinematic
 * view of the machine part and plays its animation. WaitThenLoadNext waits three seconds, adds
 * Q616 and takes the machine part into the inventory. It then waits one more second and loads the
 * next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06Mouse : MonoBehaviour
{
	public static Loc06Mouse Instance;
	private Animator anim;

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
		// Assigned in Awake so that Check can run before this object's Start.
		anim = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start()
	{
	}

	public void ShowMachinePart()
	{
		anim.SetTrigger ("ShowMachinePart");
		StartCoroutine (WaitThenLoadNext ());

	}

	public void Check()
	{
		if (ProfileManager.Instance.loc06States.Q614Done && ProfileManager.Instance.loc06States.Q615Done)
		{
			Loc06Camera.Instance.ShowCinemaFX ();
			Loc06Camera.Instance.ChangeTargetToMachinePart ();
			ShowMachinePart ();
		}
	}

	IEnumerator WaitThenLoadNext()
	{
		yield return new WaitForSeconds (3f);
		TakeMachinePart ();
		yield return new WaitForSeconds (1f);
        
        GameManager.Instance.LoadNextLevel ();
	}

	public void TakeMachinePart()
	{
		Journal.Instance.AddNewQuestByID ("Q616");
		Inventory.Instance.TakeCollectable ("ci_6_machine_part");
	}
}
