/*
 * Opens and closes eight hidden-object panels for this location. Every Show method plays the
 * panel's opening sound, assigns the panel to target and calls ShowTargetPanel. ShowTargetPanel
 * saves the background track, switches to the hidden-panels track, tells GameManager a window is
 * open and activates the panel. HideTargetPanel undoes those steps for the same target.
 * ShowSublocByName maps keys to Show methods and moves Loc06Camera to the panel's area.
 */
using UnityEngine;

public class Loc06HiddenPanelsManager : MonoBehaviour
{
    public static Loc06HiddenPanelsManager Instance;

    public GameObject aBag;
    public GameObject aBurrel;
    public GameObject bChest;
    public GameObject bSafe;
    public GameObject cBox;
    public GameObject cSub;
    public GameObject dCupboard1;
    public GameObject dCupboard2;

    /// <summary>
    /// Track to restore on hide; it is captured anew on every ShowTargetPanel call.
    /// </summary>
    private string areaAmbient;

    /// <summary>
    /// Panel chosen by the latest Show call; it is never cleared.
    /// </summary>
    private GameObject target;

    void Awake()
    {
        // The first instance wins; any extra copy destroys its GameObject on wake.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        // Saved before the music switch so the area's own track is what comes back on hide.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        // Skips the restore until some panel has been shown; a destroyed panel also counts as null
        // in Unity.
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowABag()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_a_bag");

        target = aBag;
        ShowTargetPanel();
    }
    public void ShowABurrel()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_a_burrel");

        target = aBurrel;
        ShowTargetPanel();
    }
    public void ShowBChest()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_b_chest");

        target = bChest;
        ShowTargetPanel();
    }
    public void ShowBSafe()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_b_safe");

        target = bSafe;
        ShowTargetPanel();
    }
    public void ShowCBox()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_c_box");

        target = cBox;
        ShowTargetPanel();
    }
    public void ShowCSub()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_c_sub");

        target = cSub;
        ShowTargetPanel();
    }

    public void ShowDCupboard1()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_d_cupboard_1");

        target = dCupboard1;
        ShowTargetPanel();
    }

    public void ShowDCupboard2()
    {
        SoundManager.Instance.PlayAudioFile("loc06_open_hp_d_cupboard_2");

        target = dCupboard2;
        ShowTargetPanel();
    }

    /// <summary>
    /// The key's letter prefix picks the area; for example, "cSub" opens cSub and goes to AreaC,
    /// and "dCupboard1" opens dCupboard1 and goes to AreaD. Unmatched keys only produce the log
    /// line.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);
        if (sublocName == "aBag")
        {
            ShowABag();
            Loc06Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "aBurrel")
        {
            ShowABurrel();
            Loc06Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "bChest")
        {
            ShowBChest();
            Loc06Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "bSafe")
        {
            ShowBSafe();
            Loc06Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "cBox")
        {
            ShowCBox();
            Loc06Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "cSub")
        {
            ShowCSub();
            Loc06Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dCupboard1")
        {
            ShowDCupboard1();
            Loc06Camera.Instance.GoToArea("AreaD");
        }
        else if (sublocName == "dCupboard2")
        {
            ShowDCupboard2();
            Loc06Camera.Instance.GoToArea("AreaD");
        }
    }
}
