/*
 * Swaps the hidden lamps for the visible ones when Q516 is saved as done; ShowLamps keeps exactly
 * one of the two objects active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05Lamps : MonoBehaviour
{
	public static Loc05Lamps Instance;
	public GameObject lampsHidden;
	public GameObject lamps;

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
		if (ProfileManager.Instance.loc05States.Q516Done)
		{
			ShowLamps (true);
		}
	}

	public void ShowLamps(bool value)
	{
		lampsHidden.SetActive (!value);
		lamps.SetActive (value);
	}
}
