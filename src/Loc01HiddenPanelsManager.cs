/*
 * Opens and closes this location's hidden-object panels. Each Show method plays that panel's
 * opening sound, stores the panel in target and calls ShowTargetPanel. ShowTargetPanel saves the
 * current background track, switches to the hidden-panels track, reports an open window to
 * GameManager and activates the panel. HideTargetPanel reverses those steps for whatever target
 * holds. ShowSublocByName opens a panel from a string key and then sends the location camera to
 * the matching area.
 */
using UnityEngine;

public class Loc01HiddenPanelsManager : MonoBehaviour
{
    public static Loc01HiddenPanelsManager Instance;

    public GameObject aJar;
    public GameObject bBarrel;
    public GameObject bHiddenCloset;
    public GameObject bCloset;
    public GameObject cCupboard;
    public GameObject dDrawer;
    public GameObject dCupboard;

    /// <summary>
    /// Track that was playing when the last panel opened; HideTargetPanel switches back to it.
    /// </summary>
    private string areaAmbient;

    /// <summary>
    /// Last panel shown. It is not cleared on hide, so it is null only before the first Show.
    /// </summary>
    private GameObject target;

    void Awake()
    {
        // The first instance to wake becomes Instance; a later copy destroys its whole GameObject.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    private void ShowTargetPanel()
    {
        // This must be read before the music changes, or Hide would restore the hidden-panels
        // track. Opening a second panel without hiding the first overwrites it the same way.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();

        SoundManager.Instance.ChangeBackgroundMusic("hidden_panels_background");
        GameManager.Instance.SetWindowStatus(true);

        target.SetActive(true);
    }

    public void HideTargetPanel()
    {
        if (target != null)
        {
            SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
            GameManager.Instance.SetWindowStatus(false);

            target.SetActive(false);
        }
    }

    public void ShowAJar()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_a_jar");

        target = aJar;
        ShowTargetPanel();
    }
    public void ShowBBarrel()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_b_burrel");

        target = bBarrel;
        ShowTargetPanel();
    }
    public void ShowBHiddenCloset()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_b_hidden_closet");

        target = bHiddenCloset;
        ShowTargetPanel();
    }
    public void ShowBCloset()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_b_closet");

        target = bCloset;
        ShowTargetPanel();
    }
    public void ShowCCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_c_cupboard");

        target = cCupboard;
        ShowTargetPanel();
    }
    public void ShowDDrawer()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_d_drawer");

        target = dDrawer;
        ShowTargetPanel();
    }

    public void ShowDCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_hp_d_cupboard");

        target = dCupboard;
        ShowTargetPanel();
    }

    /// <summary>
    /// Unmatched names hit default and do nothing. bHiddenCloset has no case, so it opens only
    /// through ShowBHiddenCloset.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        switch (sublocName)
        {
            case "aJar":
                ShowAJar();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaA");
                break;

            case "bBarrel":
                ShowBBarrel();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaB");
                break;

            case "bCloset":
                ShowBCloset();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaB");
                break;

            case "cCupboard":
                ShowCCupboard();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaC");
                break;

            case "dDrawer":
                ShowDDrawer();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaD");
                break;

            case "dCupboard":
                ShowDCupboard();
                Loc01SmoothCamera2D.Instance.GoToArea("AreaD");
                break;

            default:
                break;
        }
    }
}
