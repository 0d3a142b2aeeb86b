/*
 * Singleton oven that collects five parts, clock, valve, catalyst, yellow bulb and green bulb, and
 * later yields an oil bottle. Each part is recorded in a bool mirrored in the location-02 save and
 * shown by its own object or fire effect. Start replays those flags, renames the oven for the
 * clock and valve stages, shows smoke after Q208 and shows the bottle after Q209. The oven becomes
 * a Slot at once if quest Q208 was taken. Otherwise a click tries to take the quest named by the
 * oven object once Q214 has been taken.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Oven : MonoBehaviour
{
	public static Loc02Oven Instance;

	public GameObject oven;
    public GameObject oilBottle;

    public GameObject valveGO;
    public GameObject clockGO;

    [Header("Bools")]
    public bool valve;

    public bool clock;
    public bool catalyst;
    public bool yellowBulb;
    public bool greenBulb;

    [Header("FX")]
    public GameObject smoke;
    public GameObject ovenFireOrange;
    public GameObject ovenFireGreen;
    public GameObject ovenFirePink;

    /// <summary>
    /// True once the saved oilBottle flag is set; it gates both showing and taking the bottle.
    /// </summary>
    bool taken;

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
        CheckSaves();
    }

    void CheckSaves()
    {
        if (ProfileManager.Instance.loc02States.oilBottle == true)
        {
            taken = true;
        }

        if (ProfileManager.Instance.loc02States.ovenClock == true)
        {
            clock = true;
            clockGO.SetActive(true);
            // Valve is checked after clock, so when both are saved the final name is the valve
            // stage, Q208_Oven_Finished.
            RenameSlot(1);
        }

        if (ProfileManager.Instance.loc02States.ovenValve == true)
        {
            valve = true;
            valveGO.SetActive(true);
            RenameSlot(2);
        }

        // The catalyst and bulb flags only set bools on load. Their fire effects are not turned on
        // here, except the orange fire, which ShowOvenSmoke turns on after Q208.
        if (ProfileManager.Instance.loc02States.ovenCatalyst == true)
        {
            catalyst = true;
        }

        if (ProfileManager.Instance.loc02States.yellowBulb == true)
        {
            yellowBulb = true;
        }

        if (ProfileManager.Instance.loc02States.greenBulb == true)
        {
            greenBulb = true;
        }

        if (ProfileManager.Instance.loc02States.Q208Done == true)
        {
            ShowOvenSmoke();
        }

        if (ProfileManager.Instance.loc02States.Q209Done == true)
        {
            ShowOilBottle();
        }

        // If Q208 is already taken, the Button is replaced by a Slot at once; otherwise clicks go
        // to CheckRequireQuest.
        if(Journal.Instance.GetQuestTakenStatusByID("Q208")==true)
        {
            Destroy(oven.GetComponent<Button>());
            oven.AddComponent<Slot>();
        }
        else
        {
            oven.GetComponent<Button>().onClick.AddListener(delegate { CheckRequireQuest();});
        }
    }

    public void AddValve()
    {
        // Each Add method writes its save flag, plays the same fire sound, shows its visual and
        // sets the local bool. None of them renames the oven; that happens only in CheckSaves.
        ProfileManager.Instance.loc02States.ovenValve = true;

		//Play Sound SFX for activation
		SoundManager.Instance.PlayAudioFile("loc02_fire_oven");

		valveGO.SetActive(true);
        valve = true;
    }

    public void AddClock()
    {
        ProfileManager.Instance.loc02States.ovenClock = true;

		//Play Sound SFX for activation
		SoundManager.Instance.PlayAudioFile("loc02_fire_oven");

		clockGO.SetActive(true);
        clock = true;
    }

    public void AddCatalyst()
    {
        ProfileManager.Instance.loc02States.ovenCatalyst = true;

		//Play Sound SFX for activation
		SoundManager.Instance.PlayAudioFile("loc02_fire_oven");

		ovenFirePink.SetActive(true);
        catalyst = true;
    }

    public void AddYellowBulb()
    {
        ProfileManager.Instance.loc02States.yellowBulb = true;

		//Play Sound SFX for activation
		SoundManager.Instance.PlayAudioFile("loc02_fire_oven");

		ovenFireOrange.SetActive(true);
        yellowBulb = true;
    }

    public void AddGreenBulb()
    {
        ProfileManager.Instance.loc02States.greenBulb = true;

		//Play Sound SFX for activation
		SoundManager.Instance.PlayAudioFile("loc02_fire_oven");

		ovenFireGreen.SetActive(true);
        greenBulb = true;
    }

    void CheckRequireQuest()
    {
        // Clicks do nothing until Q214 has been taken.
        if(Journal.Instance.GetQuestTakenStatusByID("Q214")==true)
        {
            AddQuestToJournal();
        }
    }

    void AddQuestToJournal()
    {
        // The Button is swapped for a Slot only when TakeQuest reports success; on failure the
        // click stays live and can be tried again.
        if(Journal.Instance.TakeQuest(oven.name))
        {
            Destroy(oven.GetComponent<Button>());
            oven.gameObject.AddComponent<Slot>();
        }
    }

    public void ShowOilBottle() 
    {
        // Skipped once taken is set, so restoring Q209 does not bring back a bottle that was
        // already collected.
        if ( taken == false)
        {
            oilBottle.SetActive(true);
        }
    }

    public void ShowOvenSmoke() 
    {
        smoke.SetActive(true);
        ovenFireOrange.SetActive(true);
    }

    public void RenameSlot(int stage)
    {
        // Only stages 1 and 2 have names; any other stage value leaves the oven's name unchanged.
        if(stage==1)
        {
            oven.name = "Q208_Oven_With_Clock";
        }
        else if(stage==2)
        {
            oven.name = "Q208_Oven_Finished";
        }
    }

    public void TakeItem()
    {
        // Runs only while taken is false and the inventory reports ci_oil_bottle. It then sets the
        // saved oilBottle flag, calls TakeCollectable with that id and destroys the scene bottle.
        if (taken == false && Inventory.Instance.isInventoryContainsItem("ci_oil_bottle"))

        {
            ProfileManager.Instance.loc02States.oilBottle = true;
            Inventory.Instance.TakeCollectable("ci_oil_bottle");
            Destroy(oilBottle);
        }
    }
}
