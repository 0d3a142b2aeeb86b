/*
 * Opens and closes eight hidden-object panels in this location, two for each area. Each Show
 * method plays the panel's sound, stores the panel in target and calls ShowTargetPanel.
 * ShowTargetPanel remembers the playing track, switches to the hidden-panels track, marks a window
 * open in GameManager and activates the panel. HideTargetPanel reverses this for the stored
 * target. ShowSublocByName opens a panel by key and then moves Loc07Camera.
 */
using UnityEngine;

public class Loc07HiddenPanelsManager : MonoBehaviour
{
    public static Loc07HiddenPanelsManager Instance;

    public GameObject aBreadKeeper;
    public GameObject aVase;
    public GameObject bSugarBowl;
    public GameObject bToster;
    public GameObject cMatch;
    public GameObject cPan;
    public GameObject dMeatGrinder;
    public GameObject dPlate;

    /// <summary>
    /// Background track saved when a panel opens and put back by HideTargetPanel.
    /// </summary>
    private string areaAmbient;

    /// <summary>
    /// Set by each Show method before ShowTargetPanel runs, which relies on it being assigned.
    /// </summary>
    private GameObject target;

    void Awake()
    {
        // Keeps only the first instance as Instance; later copies destroy their GameObject.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        // Read first, because the next call replaces the playing track with the hidden-panels one.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        // No effect before the first Show; afterwards target stays set, so every call reruns the
        // restore.
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowABreadKeeper()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_a_bread_keeper");

        target = aBreadKeeper;
        ShowTargetPanel();
    }
    public void ShowAVase()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_a_vase");

        target = aVase;
        ShowTargetPanel();
    }
    public void ShowBSugarBowl()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_b_sugar_bowl");

        target = bSugarBowl;
        ShowTargetPanel();
    }
    public void ShowBToster()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_b_toster");

        target = bToster;
        ShowTargetPanel();
    }
    public void ShowCMatch()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_c_match");

        target = cMatch;
        ShowTargetPanel();
    }
    public void ShowCPan()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_c_pan");

        target = cPan;
        ShowTargetPanel();
    }

    public void ShowDMeatGrinder()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_d_meat_grinder");

        target = dMeatGrinder;
        ShowTargetPanel();
    }

    public void ShowDPlate()
    {
        SoundManager.Instance.PlayAudioFile("loc07_open_hp_d_plate");

        target = dPlate;
        ShowTargetPanel();
    }

    /// <summary>
    /// Each key names its panel field, and the first letter sets the area; for example,
    /// "dMeatGrinder" opens dMeatGrinder and goes to AreaD. Unknown keys are logged and ignored.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);
        if (sublocName == "aBreadKeeper")
        {
            ShowABreadKeeper();
            Loc07Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "aVase")
        {
            ShowAVase();
            Loc07Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "bSugarBowl")
        {
            ShowBSugarBowl();
            Loc07Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "bToster")
        {
            ShowBToster();
            Loc07Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "cMatch")
        {
            ShowCMatch();
            Loc07Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "cPan")
        {
            ShowCPan();
            Loc07Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dMeatGrinder")
        {
            ShowDMeatGrinder();
            Loc07Camera.Instance.GoToArea("AreaD");
        }
        else if (sublocName == "dPlate")
        {
            ShowDPlate();
            Loc07Camera.Instance.GoToArea("AreaD");
        }
    }
}
