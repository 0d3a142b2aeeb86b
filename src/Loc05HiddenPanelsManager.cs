/*
 * Opens and closes eight hidden-object panels, two per area. A Show method plays the panel's
 * sound, records the panel in target and calls ShowTargetPanel. ShowTargetPanel stores the current
 * background track, switches to the hidden-panels track, sets the GameManager window flag and
 * activates the panel. HideTargetPanel restores the stored track, clears the flag and deactivates
 * that panel. ShowSublocByName lets callers open a panel by string key, then moves Loc05Camera to
 * its area.
 */
using UnityEngine;

public class Loc05HiddenPanelsManager : MonoBehaviour
{
    public static Loc05HiddenPanelsManager Instance;

    public GameObject aChest;
    public GameObject aCover;
    public GameObject bCupboard01;
    public GameObject bCupboard02;
    public GameObject cCupboard01;
    public GameObject cCupboard02;
    public GameObject dBucket;
    public GameObject dCupboard;

    /// <summary>
    /// Holds the track name captured at the moment a panel opened, for HideTargetPanel to bring
    /// back.
    /// </summary>
    private string areaAmbient;

    /// <summary>
    /// Overwritten by each Show call, so HideTargetPanel always acts on the most recent panel.
    /// </summary>
    private GameObject target;

    void Awake()
    {
        // Keeps one Instance; duplicates destroy their own GameObject.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        // Captured before the switch below. Reversing the two lines would make HideTargetPanel
        // replay the hidden-panels track.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        // The null check covers calls before any Show. Target stays set afterwards, so a second
        // Hide runs again.
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowAChest()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_a_chest");

        target = aChest;
        ShowTargetPanel();
    }
    public void ShowACover()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_a_cover");

        target = aCover;
        ShowTargetPanel();
    }
    public void ShowBCupboard01()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_b_cupboard_1");

        target = bCupboard01;
        ShowTargetPanel();
    }
    public void ShowBCupboard02()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_b_cupboard_2");

        target = bCupboard02;
        ShowTargetPanel();
    }
    public void ShowCCupboard01()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_c_cupboard_1");

        target = cCupboard01;
        ShowTargetPanel();
    }
    public void ShowCCupboard02()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_c_cupboard_2");

        target = cCupboard02;
        ShowTargetPanel();
    }

    public void ShowDBucket()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_d_bucket");

        target = dBucket;
        ShowTargetPanel();
    }

    public void ShowDCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc05_open_hp_d_cupboard");

        target = dCupboard;
        ShowTargetPanel();
    }

    /// <summary>
    /// Keys match the method suffixes; for example, "cCupboard02" calls ShowCCupboard02 and goes to
    /// AreaC. Each area has two keys. An unmatched key is logged and nothing else happens.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);
        if (sublocName == "aChest")
        {
            ShowAChest();
            Loc05Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "aCover")
        {
            ShowACover();
            Loc05Camera.Instance.GoToArea("AreaA");
        }
        else if (sublocName == "bCupboard01")
        {
            ShowBCupboard01();
            Loc05Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "bCupboard02")
        {
            ShowBCupboard02();
            Loc05Camera.Instance.GoToArea("AreaB");
        }
        else if (sublocName == "cCupboard01")
        {
            ShowCCupboard01();
            Loc05Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "cCupboard02")
        {
            ShowCCupboard02();
            Loc05Camera.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dBucket")
        {
            ShowDBucket();
            Loc05Camera.Instance.GoToArea("AreaD");
        }
        else if (sublocName == "dCupboard")
        {
            ShowDCupboard();
            Loc05Camera.Instance.GoToArea("AreaD");
        }
    }
}
