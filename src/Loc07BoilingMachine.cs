/*
 * Runs the boiling machine of location 7, which is filled in two stages of two ingredients each.
 * Each Add method writes its flag to loc07States and sets a local bool. Start replays the saved
 * flags through the same methods and then checks the local bools. Alcohol plus candle lights the
 * fire and swaps the Q719 slot for the Q720 slot. Sugar plus water shows the handler and bottle
 * and starts the camera's cinema effect. After that, the jar takes three clicks, and the last one
 * finishes the level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loc07BoilingMachine : MonoBehaviour
{
    public static Loc07BoilingMachine Instance;

    public Animator anim;

    public bool alcoholAdded;
    public bool sugarAdded;
    public bool waterAdded;
    public bool candleAdded;

    public GameObject q719Slot;
    public GameObject q720Slot;

    public GameObject fire;
    public GameObject jar;
    public GameObject handler;
    public GameObject water;
    public GameObject berries;

    public GameObject fxFireworks;

    /// <summary>
    /// This counter is not saved, so the jar sequence restarts from its first step on every scene
    /// load.
    /// </summary>
    int pressCounter = 0;

    void Awake()
    {
        if(Instance == null)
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
        if(ProfileManager.Instance.loc07States.candle == true)
        {
            AddCandle();
            ShowFire(true);
        }

        if (ProfileManager.Instance.loc07States.alchohol == true)
        {
            AddAlcohol();
        }

        // Uses the local bools just set by AddAlcohol and AddCandle, so this check has to stay
        // after both restores.
        if (alcoholAdded == true && candleAdded == true)
        {
            ShowFire(true);
            ShowQ719Slot(false);
            ShowQ720Slot(true);
        }

        if (ProfileManager.Instance.loc07States.sugar == true)
        {
            AddSugar();
        }

        if (ProfileManager.Instance.loc07States.water == true)
        {
            AddWater();
            ShowWater(true);
            ShowBerries(true);
        }

        // Same pairing for the second stage; it does not look at the first stage's flags.
        if (sugarAdded == true && waterAdded == true)
        {
            ShowHandler();
            ShowQ720Slot(false);
            ShowBottle();
            Loc07Camera.Instance.ShowCinemaFX();
        }

        jar.GetComponent<Button>().onClick.AddListener(() => {
            TakeJar();
        });
    }

    public void AddCandle()
    {
        // Because the profile is written here, Start's replay rewrites a value that is already
        // true.
        ProfileManager.Instance.loc07States.candle = true;
        candleAdded = true;
    }

    public void ShowHandler()
    {
        ProfileManager.Instance.loc07States.handler = true;
        anim.SetTrigger("ShowHandler");
    }

    public void ShowBottle()
    {
        ProfileManager.Instance.loc07States.bootle = true;
        anim.SetTrigger("ShowBottle");
    }

    public void AddWater()
    {
        ProfileManager.Instance.loc07States.water = true;
        waterAdded = true;
    }

    public void AddSugar()
    {
        ProfileManager.Instance.loc07States.sugar = true;
        sugarAdded = true;
    }

    public void AddAlcohol()
    {
        ProfileManager.Instance.loc07States.alchohol = true;
        alcoholAdded = true;
    }

    void TakeJar()
    {
        // Worked sequence: press 1 (counter 0) fires Size2 and tilts the jar 5 degrees. Press 2
        // fires Size3 and tilts it -5 degrees. Press 3 straightens the jar and ends the level.
        // Later presses match no branch and only raise the counter.
        if(pressCounter == 0)
        {
            anim.SetTrigger("Size2");
            jar.transform.localEulerAngles = new Vector3(0, 0, 5);
        }
        else if(pressCounter == 1)
        {
            anim.SetTrigger("Size3");
            jar.transform.localEulerAngles = new Vector3(0, 0, -5);
        }
        else if(pressCounter == 2)
        {
            jar.transform.localEulerAngles = new Vector3(0, 0, 0);
            anim.SetTrigger("HideBottle");
            CursorManager.Instance.HideCursor(true);
            GamepadCursor.Instance.HideGamepadCursor(true, true);

            // UNLOCK ACHIEVEMENT - 25
            AchievementManager.Instance.UnlockAchievement("ACH_25");

            fxFireworks.SetActive(true);

            Loc07Camera.Instance.ZoomOut();

            // GameManager loads the next level after a three-second wait, while the fireworks and
            // zoom-out play.
            StartCoroutine(WaitThenLoadNext());
        }

        pressCounter++;
    }

    IEnumerator WaitThenLoadNext()
    {
        yield return new WaitForSeconds(3);
        GameManager.Instance.LoadNextLevel();
    }

    public void ShowQ719Slot(bool value)
    {
        q719Slot.SetActive(value);
    }

    public void ShowQ720Slot(bool value)
    {
        q720Slot.SetActive(value);
    }

    public void ShowFire(bool value)
    {
        fire.SetActive(value);
    }

    public void ShowJar(bool value)
    {
        jar.SetActive(value);
    }

    public void ShowBerries(bool value)
    {
        berries.SetActive(value);
    }

    public void ShowWater(bool value)
    {
        water.SetActive(value);
    }

}
