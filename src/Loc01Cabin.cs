/*
 * Drives the cabin prop. Start rebuilds door, battery, wires and activation state from
 * ProfileManager.Instance.loc01States, and other scripts call into the shared Instance as quests
 * advance. Adding a battery or wires writes the flag to the save states and mirrors it in a public
 * bool. Activation runs in two animator stages: ActivateCabin sets Move1, lights the lamp and adds
 * quest Q110. FinishActivateCabin then sets Move2 and, three seconds later, either shows the demo
 * panel or loads the next level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loc01Cabin : MonoBehaviour
{
    public static Loc01Cabin Instance;

    private Animator animator;

    private bool doorStatus;
    public bool wires;
    public bool battery;

    public GameObject doorOpen;
    public GameObject doorClosed;
    public GameObject lightOn;

    public GameObject particleSystemSmoke;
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

    void Start()
    {
        animator = GetComponent<Animator>();

        // The door starts open only after mg01 is done and before Q102 is done; in every other
        // case doorStatus keeps its default false and the closed sprite shows.
        if (!ProfileManager.Instance.loc01States.Q102Done && ProfileManager.Instance.loc01States.mg01Done)
        {
            doorStatus = true;
        }

        if (ProfileManager.Instance.loc01States.Q102BatteryAdded)
        {
            battery = true;
        }

        if (ProfileManager.Instance.loc01States.Q102WiresAdded)
        {
            wires = true;
        }

        // When this runs on load, ActivateCabin also adds Q110 again, unlocks ACH_04 again and
        // plays the first-move sound, because it has no check for a restored state.
        if (ProfileManager.Instance.loc01States.Q114Done)
        {
            ActivateCabin();
        }

        doorOpen.SetActive(doorStatus);
        doorClosed.SetActive(!doorStatus);
    }

    public void PlaySound()
    {
        SoundManager.Instance.PlayAudioFile("loc01_click_to_device");
    }

    public void ActivateSmoke(bool value)
    {
        particleSystemSmoke.SetActive(value);
    }
    public void ShowSmoke()
    {
        smoke.SetActive(true);
        StartCoroutine(HideSmoke());
    }

    IEnumerator HideSmoke()
    {
        yield return new WaitForSeconds(3);
        smoke.SetActive(false);
    }

    public void AddBattery()
    {
        ProfileManager.Instance.loc01States.Q102BatteryAdded = true;
        battery = true;
    }

    public void AddWire()
    {
        ProfileManager.Instance.loc01States.Q102WiresAdded = true;
        wires = true;
    }

    public void OpenCabinDoor(bool status)
    {
        doorOpen.SetActive(status);
        doorClosed.SetActive(!status);
        // Closing the door removes this object's CursorGearChanger. A later call with true shows
        // the open door again but does not bring that component back.
        if (!status)
        {
            Destroy(GetComponent<CursorGearChanger>());
        }
    }

    public void ActivateCabin()
    {
        animator.SetBool("Move1", true);

        lightOn.SetActive(true);
        Journal.Instance.AddNewQuestByID("Q110");
        AchievementManager.Instance.UnlockAchievement("ACH_04");
        SoundManager.Instance.PlayAudioFile("loc01_mechanism_first_move");
    }

    public void FinishActivateCabin()
    {
        animator.SetBool("Move2", true);
        AchievementManager.Instance.UnlockAchievement("ACH_06");
        SoundManager.Instance.PlayAudioFile("loc01_mechanism_second_move");
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);

        if (GameManager.Instance.demo)
        {
            HUD.Instance.ShowDemoPanel(true);
        }
        else
        {
            GameManager.Instance.LoadNextLevel();
        }
    }
}
