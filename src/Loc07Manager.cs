/*
 * Starts location 7. Start clears the blur, sets up the cursor, and switches to this location's
 * gameplay music. It then either restores saved inventory items or runs Journal.EnterLocation,
 * enables the hint button, and sets rich presence. LoadNext hands off to GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loc07Manager : MonoBehaviour
{
    public static Loc07Manager Instance = null;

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

    private void Start()
    {

        FXManager.Instance.CreateBlurOut();
        CursorManager.Instance.HideCursor(false);
        SoundManager.Instance.ResetBackgroundMusicNames();
        SoundManager.Instance.ChangeGameplayMusic("loc07_background_music");
        SoundManager.Instance.PlayGameplayMusic(true);

        // The branch depends on whether the profile has a key named after the current scene, such
        // as "Loc07". With the key, saved items are displayed; without it, the journal entry step
        // runs.
        if (ProfileManager.Instance.HasKey(ProfileManager.Instance.GetScene()))
        {
            Inventory.Instance.DisplayAllSavedItems();
        }
        else
        {
            Journal.Instance.EnterLocation();
        }

        // This sets the loc01States tutorial flag every time this location starts.
        ProfileManager.Instance.loc01States.tutorial = true;
        HintManager.Instance.ActivateHintButton(true);

        XboxLiveManager.Instance.UpdateRichPresence("RP_LOC07");
    }

    public void LoadNext()
    {
        GameManager.Instance.LoadNextLevel();
    }
}
