/*
 * Restores the picture when Q502 is saved as done by triggering its GoUp animation and activating
 * the worm; both methods are public, so the same steps can run during play.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Picture : MonoBehaviour
{
	public static Loc05Picture Instance;
	private Animator anim;

	public GameObject worm;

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

		if (ProfileManager.Instance.loc05States.Q502Done)
		{
			GoUp ();
			ShowWorm ();
		}
	}

	public void GoUp()
	{
		anim.SetTrigger ("GoUp");
	}

	public void ShowWorm()
	{
		worm.SetActive (true);
	}
}
