/*
 * Opens a door and makes it lead to camera location 2, either at scene start when Q501 is saved as
 * done or whenever EnableDoor is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05AreaADoor : MonoBehaviour
{
	public static Loc05AreaADoor Instance;
	private Animator anim;

	public Button door;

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

		if (ProfileManager.Instance.loc05States.Q501Done)
		{
			EnableDoor ();
		}
	}

	/// <summary>
	/// Each call adds another CursorTransitionChanger and another click listener, so it is meant to
	/// run once per scene.
	/// </summary>
	public void EnableDoor()
	{
		anim.SetTrigger ("OpenDoor");
		door.gameObject.AddComponent<CursorTransitionChanger> ();
		door.onClick.AddListener (() =>
			{
				Loc05Camera.Instance.ChangeLocation(2);
			});
	}
}
