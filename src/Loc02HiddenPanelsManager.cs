/*
 * Opens and closes two hidden-object panels. Each Show method plays a sound, sets target and calls
 * ShowTargetPanel. ShowTargetPanel saves and swaps the background track, flags an open window and
 * activates the panel, and HideTargetPanel reverses those steps.
 */
using UnityEngine;

public class Loc02HiddenPanelsManager : MonoBehaviour
{

    public static Loc02HiddenPanelsManager Instance;

    public GameObject Cellar;
    public GameObject Cupboard;

    private string areaAmbient;

    private GameObject target;

    void Awake()
    {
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

    public void ShowCellar()
    {
        SoundManager.Instance.PlayAudioFile("loc02_open_hp_c_cellar");

        target = Cellar;
        ShowTargetPanel();
    }

    public void ShowCupboard()
    {
        SoundManager.Instance.PlayAudioFile("loc02_open_hp_d_cupboard");

        target = Cupboard;
        ShowTargetPanel();
    }

    /// <summary>
    /// Keys differ from the method names: "cCellar" opens Cellar and moves the camera to AreaC, and
    /// "dCupboard" opens Cupboard and moves it to AreaD. Any other key is only logged.
    /// </summary>
    public void ShowSublocByName(string sublocName)
    {
        Debug.Log("area: " + sublocName);

        if (sublocName == "cCellar")
        {
            ShowCellar();
            Loc02SmoothCamera2D.Instance.GoToArea("AreaC");
        }
        else if (sublocName == "dCupboard")
        {
            ShowCupboard();
            Loc02SmoothCamera2D.Instance.GoToArea("AreaD");
        }
    }
}
