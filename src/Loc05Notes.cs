/*
 * Makes the notes object visible at scene start when Q514 is saved as done; ShowNotes lets other
 * code toggle it during play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc05Notes : MonoBehaviour
{
	public static Loc05Notes Instance;
	public GameObject notes;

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
		if (ProfileManager.Instance.loc05States.Q514Done)
		{
			ShowNotes (true);
		}
	}

	public void ShowNotes(bool value)
	{
		notes.SetActive (value);
	}
}
