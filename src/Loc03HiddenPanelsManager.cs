/*
 * Opens and closes the nine hidden-object panels of this location. A Show method plays the panel's
 * sound, stores it in target and calls ShowTargetPanel. ShowTargetPanel remembers the playing
 * track, switches to the hidden-panels track, marks a window open in GameManager and activates the
 * panel. HideTargetPanel restores the remembered track, marks the window closed and deactivates
 * the same panel. ShowSublocByName maps string keys to Show methods and moves Loc03Camera to the
 * key's area.
 */
using UnityEngine;

public class Loc03HiddenPanelsManager : MonoBehaviour
{
    public static Loc03HiddenPanelsManager Instance;

    public GameObject aCabin;
    public GameObject aBurrel;
    public GameObject bSCupboard;
    public GameObject bBCupboard;
    public GameObject cCupboard;
    public GameObject cBox;
    public GameObject dComputerScreen;
    public GameObject dBasket;
    public GameObject dBurrel;

    /// <summary>
    /// Filled by ShowTargetPanel just before the music switch; HideTargetPanel plays this track
    /// again.
    /// </summary>
    private string areaAmbient;

    private GameObject target;

    void Awake()
    {
        // Singleton: keeps the first instance and destroys the GameObject of any duplicate.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        // Read before ChangeBackgroundMusic, so the stored name is the area's track and not the
        // hidden-panels one.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        // The chosen panel field must be assigned in the Inspector; target holds whichever field
        // the calling Show method picked.
        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        // Skips everything until a panel has been opened. Because target is never reset, repeated
        // calls repeat the music and window changes.
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowACabin()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_a_cabin");

        target = aCabin;
        ShowTargetPanel();
    }
    public void ShowABurrel()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_a_burrel");

        target = aBurrel;
        ShowTargetPanel();
    }
    public void ShowBSmallCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_b_small_cupboard");

        target = bSCupboard;
        ShowTargetPanel();
    }
    public void ShowBBigCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_b_big_cupboard");

        target = bBCupboard;
        ShowTargetPanel();
    }
    public void ShowCCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_c_cupboard");

        target = cCupboard;
        ShowTargetPanel();
    }
    public void ShowCBox()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_c_box");

        target = cBox;
        ShowTargetPanel();
    }

    public void ShowDComputerScreen()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_d_computer_screen");

        target = dComputerScreen;
        ShowTargetPanel();
    }

    public void ShowDBasket()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_d_basket");

        target = dBasket;
        ShowTargetPanel();
    }

    public void ShowdDBurrel()
    {
        SoundManager.Instance.PlayAudioFile("loc03_open_hp_d_burrel");

        target = dBurrel;
        ShowTargetPanel();
    }

    /// <summary>
    /// Each key's first letter selects the area; for example, "bBigCupboard" opens bBCupboard and
    /// goes to AreaB. dComputerScreen has no key, so only ShowDComputerScreen opens it. Unknown
    /// keys are logged and ignored.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);
        if (sublocName == "aCabin")
        {
            ShowACabin();
            Loc03Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "aBurrel")
        {
            ShowABurrel();
            Loc03Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "bSmallCupboard")
        {
            ShowBSmallCupboard();
            Loc03Camera.Instance.GoToArea("AreaB");

        }
        else if (sublocName == "bBigCupboard")
        {
            ShowBBigCupboard();
            Loc03Camera.Instance.GoToArea("AreaB");

        }
        else if (sublocName == "cCupboard")
        {
            ShowCCupboard();
            Loc03Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "cBox")
        {
            ShowCBox();
            Loc03Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dBasket")
        {
            ShowDBasket();
            Loc03Camera.Instance.GoToArea("AreaD");
        }
        else if (sublocName == "dBurrel")
        {
            ShowdDBurrel();
            Loc03Camera.Instance.GoToArea("AreaD");
        }
    }
}
