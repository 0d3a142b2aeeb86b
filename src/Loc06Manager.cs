/*
 * Sets up location 6 when its scene starts. It starts the blur-out effect, calls HideCursor with
 * false, and restarts gameplay music with the location track. It then branches on whether the
 * profile holds a key for the current scene, and finally enables the hint button and posts rich
 * presence.
 */
using UnityEngine;

public class Loc06Manager : MonoBehaviour
{
    public static Loc06Manager Instance;

    void Awake()
    {
        // The first instance wins. Any later copy destroys its whole GameObject, so Instance keeps
        // pointing at the one that was kept.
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
        FXManager.Instance.CreateBlurOut();

        CursorManager.Instance.HideCursor(false);

        SoundManager.Instance.ResetBackgroundMusicNames();
        SoundManager.Instance.ChangeGameplayMusic("loc06_background_music");
        SoundManager.Instance.PlayGameplayMusic(true);

        if (ProfileManager.Instance.HasKey(ProfileManager.Instance.GetScene()))
        {
            Inventory.Instance.DisplayAllSavedItems();
        }
        else
        {
            Journal.Instance.EnterLocation();
        }

        // Disable tutorial hint at the first entering in location
        ProfileManager.Instance.loc01States.tutorial = true;

        HintManager.Instance.ActivateHintButton(true);

        // RICH PRESENSE
        XboxLiveManager.Instance.UpdateRichPresence("RP_LOC06");
    }

}
