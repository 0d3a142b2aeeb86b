/*
 * Flower pot stages: Q609 adds dirt and renames the slot to the empty-cup name, Q609_2 renames it
 * to the flower-cup name, and Q610 shows the flowers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc06Flower : MonoBehaviour
{
	public static Loc06Flower Instance;
	private Animator anim;

	public GameObject slot;
	public GameObject dirt;
	public GameObject flowers;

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

		if (ProfileManager.Instance.loc06States.Q609Done)
		{
			AddDirt ();
			RenameSlotToQ609_2 ();
		}
		// Checked after Q609, so the later name replaces the earlier one when both are saved.
		if (ProfileManager.Instance.loc06States.Q609_2Done)
		{
			RenameSlotToFlowerCup ();
		}
		if (ProfileManager.Instance.loc06States.Q610Done)
		{
			ShowFlowers (true);
		}
	}

	public void Shake()
	{
		// Shaking plays only before Q609 is done.
		if (!ProfileManager.Instance.loc06States.Q609Done)
		{
			anim.SetTrigger ("Shake");
		}
	}

	public void AddSeeds()
	{
		anim.SetTrigger ("AddSeeds");
	}

	public void AddDirt()
	{
		dirt.SetActive (true);
	}

	public void ShowFlowers(bool value)
	{
		// The CreateFlower trigger fires even when false is passed.
		flowers.SetActive (value);
		anim.SetTrigger ("CreateFlower");
	}


	public void RenameSlotToQ609_2()
	{
		slot.name = "Q609_2_EmptyCup";
	}

	public void RenameSlotToFlowerCup()
	{
		slot.name = "Q610_FlowerCup";
	}
}
