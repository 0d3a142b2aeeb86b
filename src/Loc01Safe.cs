/*
 * Handles the safe. Start opens the door if Q110 is done and restores whether the one-time click
 * sound has played. openSafe opens the door. Clicking the machine part spawns a particle, saves
 * Loc01Part as Taken, unlocks ACH_05 and destroys the part. The camera then moves to location 1
 * with both cursors hidden, and one second later the lever finishes activating the cabin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loc01Safe : MonoBehaviour {

    public static Loc01Safe Instance;

    public GameObject doorClosed;
    public GameObject doorOpened;
    public Button machinePart;

    private bool soundPlayed;

    private bool safeStatus;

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
        if (ProfileManager.Instance.loc01States.Q110Done)
        {
            safeStatus = true;
        }

        if (ProfileManager.Instance.loc01States.Q110SoundPlayed)
        {
            soundPlayed = true;
        }

        doorClosed.SetActive(!safeStatus);
        doorOpened.SetActive(safeStatus);

        machinePart.onClick.AddListener(() => { TakeItem(); });
    }

    public void openSafe()
    {
        SoundManager.Instance.PlayAudioFile ("loc01_key_to_ref");

        safeStatus = true;
        doorClosed.SetActive(!safeStatus);
        doorOpened.SetActive(safeStatus);
    }

    public void DestroySafe()
    {
    }

    void TakeItem()
    {
        GameObject newParticle = Instantiate(Resources.Load("FX/AfterTakeParticle")) as GameObject;
        // The particle is created without a parent, so setting its local position places it at the
        // part's world position.
        newParticle.transform.localPosition = machinePart.transform.position;

        ProfileManager.Instance.SaveString("Loc01Part", "Taken");

        AchievementManager.Instance.UnlockAchievement("ACH_05");

        Destroy (machinePart.gameObject);

        MoveCameraToA();
    }

    public void MoveCameraToA()
    {
        CursorManager.Instance.HideCursor(true);
        GamepadCursor.Instance.HideGamepadCursor(true, true);
        Camera.main.gameObject.GetComponent<Loc01SmoothCamera2D>().ChangeLocation(1);

         // The coroutine runs on this safe object, so it stops if the safe is disabled or
         // destroyed during the one-second wait.
         StartCoroutine(WaitAndMoveCabin());
    }

    IEnumerator WaitAndMoveCabin()
     {
         yield return new WaitForSeconds (1f);

         Loc01LeverManagerAreaA.Instance.LowerLeverAfterMachinePartTaken();
     }

    public void PlaySound()
    {
        if (!soundPlayed)
        {
            SoundManager.Instance.PlayAudioFile ("loc01_click_to_closed_ref");
            soundPlayed = true;
            ProfileManager.Instance.loc01States.Q110SoundPlayed = true;
        }
    }
}
