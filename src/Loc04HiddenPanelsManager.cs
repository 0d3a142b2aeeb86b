/*
 * Opens and closes this location's nine hidden-object panels through one shared target. Each Show
 * method plays the panel's opening sound and sets target before calling ShowTargetPanel.
 * ShowTargetPanel saves the current background track, starts the hidden-panels track, reports an
 * open window to GameManager and activates the panel. HideTargetPanel reverses those four steps on
 * the same target. ShowSublocByName turns a string key into the matching Show call, followed by a
 * Loc04Camera move.
 */
using UnityEngine;

public class Loc04HiddenPanelsManager : MonoBehaviour
{
    public static Loc04HiddenPanelsManager Instance;

    public GameObject aDrawer;
    public GameObject aBurrel;
    public GameObject bCase;
    public GameObject bCupboard;
    public GameObject bBugWindow;
    public GameObject cBox;
    public GameObject cCase;
    public GameObject dBag;
    public GameObject dBucket;

    /// <summary>
    /// Area track saved when a panel opens. If two panels open with no hide between them, it ends
    /// up holding the hidden-panels track.
    /// </summary>
    private string areaAmbient;

    /// <summary>
    /// Shared by every Show method; the last one called wins and is what HideTargetPanel
    /// deactivates.
    /// </summary>
    private GameObject target;

    void Awake()
    {
        // Only the first instance registers; a second one removes its own GameObject in Awake.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        // Only the chosen panel is activated. A panel opened earlier stays active unless
        // HideTargetPanel ran first.
        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        // Does nothing before the first Show; Unity's overloaded != also treats a destroyed panel
        // as null.
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowABurrel()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_a_burrel");

        target = aBurrel;
        ShowTargetPanel();
    }
    public void ShowADrawer()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_a_drawer");

        target = aDrawer;
        ShowTargetPanel();
    }
    public void ShowBCase()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_b_case");

        target = bCase;
        ShowTargetPanel();
    }
    public void ShowBCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_b_cupboard");

        target = bCupboard;
        ShowTargetPanel();
    }
    public void ShowBBugWindow()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_b_bug_window");

        target = bBugWindow;
        ShowTargetPanel();
    }
    public void ShowCBox()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_c_box");

        target = cBox;
        ShowTargetPanel();
    }

    public void ShowCCase()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_c_case");

        target = cCase;
        ShowTargetPanel();
    }

    public void ShowDBag()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_d_bag");

        target = dBag;
        ShowTargetPanel();
    }
    public void ShowDBucket()
    {
        SoundManager.Instance.PlayAudioFile("loc04_open_hp_d_bucket");

        target = dBucket;
        ShowTargetPanel();
    }

    /// <summary>
    /// Every panel field has a key, and the key's first letter picks the area. For example,
    /// "bBugWindow" opens bBugWindow and then goes to AreaB, one of three AreaB keys. Keys with no
    /// match are only logged.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);
        if (sublocName == "aBurrel")
        {
            ShowABurrel();
            Loc04Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "aDrawer")
        {
            ShowADrawer();
            Loc04Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "bCase")
        {
            ShowBCase();
            Loc04Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "bCupboard")
        {
            ShowBCupboard();
            Loc04Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "bBugWindow")
        {
            ShowBBugWindow();
            Loc04Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "cBox")
        {
            ShowCBox();
            Loc04Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "cCase")
        {
            ShowCCase();
            Loc04Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dBag")
        {
            ShowDBag();
            Loc04Camera.Instance.GoToArea("AreaD");
        }
        else if (sublocName == "dBucket")
        {
            ShowDBucket();
            Loc04Camera.Instance.GoToArea("AreaD");
        }
    }
}
