/*
 * Applies saved progress to the fortune teller. Q507 triggers the ball animation, removes its slot
 * and hides the smoke. Q509 removes the second slot and plays the block-hiding animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05FortuneTeller : MonoBehaviour
{
	public static Loc05FortuneTeller Instance;
	private Animator anim;

	public GameObject q507slot;
	public GameObject q509slot;
	public GameObject smoke;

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
		if (ProfileManager.Instance.loc05States.Q507Done)
		{
			DestroyQ507Slot ();
			HideSmoke (true);
		}
		if (ProfileManager.Instance.loc05States.Q509Done)
		{
			DestroyQ509Slot ();
			Instance.HideBlock ();
		}
	}

	public void DestroyQ507Slot()
	{
		anim.SetTrigger ("AddBall");
		Destroy (q507slot);
	}

	public void DestroyQ509Slot()
	{
		Destroy (q509slot);
	}

	/// <summary>
	/// Inverted: passing true deactivates the smoke object.
	/// </summary>
	public void HideSmoke(bool value)
	{
		smoke.SetActive (!value);
	}

	public void HideBlock()
	{
		anim.SetTrigger ("HideBlock");
	}
}
