/*
 * Singleton pot. AddSeed and AddBottle write the seed and bottle flags to the location-02 save,
 * and Start reads them back. Adding the seed also opens quest Q206b and marks the pot's name as
 * finished. ShowFlower turns on the flower object and its animator bool, both on load and when
 * called during play.
 */
using UnityEngine;

/// <summary>
/// Pot takes a seed and a bottle; the flower is shown after Q206, Q206b or Q206c.
/// </summary>
public class Loc02Pot : MonoBehaviour
{
	public static Loc02Pot Instance;

	Animator anim;
    public GameObject pot;
    public GameObject flower;

    public bool seed;
    public bool bottle;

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

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        CheckSave();
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.potSeed == true)
        {
            seed = true;
            // The suffix is appended to the current name; for example, an object named Pot becomes
            // Pot_Finished, the same change AddSeed makes during play.
            pot.name = pot.name + "_Finished";
        }

        if (ProfileManager.Instance.loc02States.potBottle == true)
        {
            bottle = true;
        }

        // Any one of the three Q206 variants being done is enough to show the flower.
        if (ProfileManager.Instance.loc02States.Q206Done || ProfileManager.Instance.loc02States.Q206bDone || ProfileManager.Instance.loc02States.Q206cDone)
        {
            ShowFlower();
        }

    }

    public void AddSeed()
    {
        ProfileManager.Instance.loc02States.potSeed = true;
        Journal.Instance.AddNewQuestByID("Q206b");
        seed = true;
        pot.name = pot.name + "_Finished";
    }

    public void AddBottle()
    {
        ProfileManager.Instance.loc02States.potBottle = true;
        bottle = true;
    }

    public void Shake(bool value)
    {
        // Shake only sets the animator bool, so the shaking continues until a caller passes false.
        anim.SetBool("Shake", value);
    }

    public void ShowFlower()
    {
        flower.SetActive(true);
        anim.SetBool("ShowFlower", true);
    }
}
