/*
 * Door to area D, blocked by planks and a lock. Each destroy method sets its flag, plays the hide
 * animation and removes the object two seconds later. Start restores both from Q605 and Q607. Only
 * when both are gone does it attach the transition that moves the camera to location 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc06BDoor : MonoBehaviour
{
	public static Loc06BDoor Instance;
	private Animator anim;

	private bool planksDestroyed;
	private bool lockDestroyed;

	public GameObject planks;
	public GameObject doorLock;
	public GameObject toD;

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

	void Start()
	{
		anim = GetComponent<Animator> ();

		if (ProfileManager.Instance.loc06States.Q605Done)
		{
			DestroyPlanks ();
		}
		if (ProfileManager.Instance.loc06States.Q607Done)
		{
			DestroyLock ();
		}
		// Both flags are set synchronously by the calls above, even though the objects themselves
		// are destroyed later.
		if (planksDestroyed && lockDestroyed)
		{
			AddTransition ();
		}
	}

	public void DestroyPlanks()
	{
		planksDestroyed = true;
		anim.SetTrigger ("HidePlanks");
		StartCoroutine (WaitThenDestroy (planks));
	}

	public void DestroyLock()
	{
		lockDestroyed = true;
		anim.SetTrigger ("HideLock");
		StartCoroutine (WaitThenDestroy (doorLock));
	}

	IEnumerator WaitThenDestroy(GameObject obj)
	{
		// Destroys after two seconds, giving the hide animation that long to play.
		yield return new WaitForSeconds (2f);
		Destroy (obj);
	}

	public void AddTransition()
	{
		toD.gameObject.AddComponent<CursorTransitionChanger> ();
		toD.GetComponent<Button> ().onClick.AddListener (() =>
			{
				Loc06Camera.Instance.ChangeLocation(4);
			});
	}
}
