/*
 * Sets up location 01 once on Start. It creates the blur-out effect, calls HideCursor with false,
 * and then either starts the location's music from scratch or, after a cutscene, resumes the
 * gameplay source. It restores saved inventory items if the profile has a key for this scene,
 * otherwise it enters the journal location, and finally it sets rich presence.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Manager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
		FXManager.Instance.CreateBlurOut();
        CursorManager.Instance.HideCursor(false);

		if (GameManager.Instance.returnAfterCutscene == false)
		{
			SoundManager.Instance.ResetBackgroundMusicNames();
			SoundManager.Instance.ChangeGameplayMusic("loc01_background_music");
			SoundManager.Instance.PlayGameplayMusic(true);
		}
		else
		{
			// Clearing the flag here makes the next load of this scene take the fresh-music
			// branch.
			GameManager.Instance.returnAfterCutscene = false;
			SoundManager.Instance.gameplaySource.Play();
			SoundManager.Instance.UpdateMusicPauseTime();
		}

		if (ProfileManager.Instance.HasKey(ProfileManager.Instance.GetScene()))
		{
			Inventory.Instance.DisplayAllSavedItems();
		}
		else
		{
			Journal.Instance.EnterLocation();
		}

        XboxLiveManager.Instance.UpdateRichPresence("RP_LOC01");
    }
}
