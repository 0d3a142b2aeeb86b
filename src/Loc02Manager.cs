/*
 * Sets up location 2 on scene start. It creates the blur-out effect, calls HideCursor(false) and
 * switches to this location's music. It then either restores saved inventory items or opens the
 * journal's location entry on a first visit. Finally it sets the location 1 tutorial flag and
 * enables the hint button.
 */
using UnityEngine;

public class Loc02Manager : MonoBehaviour {

    private void Start () {
        FXManager.Instance.CreateBlurOut();
        CursorManager.Instance.HideCursor(false);

        SoundManager.Instance.ResetBackgroundMusicNames();
        SoundManager.Instance.ChangeGameplayMusic("loc02_background_music");
        SoundManager.Instance.PlayGameplayMusic(true);

        //add all items from profile
        if(ProfileManager.Instance.HasKey(ProfileManager.Instance.GetScene())) {
            Inventory.Instance.DisplayAllSavedItems();
        }
        else {
            Journal.Instance.EnterLocation();
        }
        ProfileManager.Instance.loc01States.tutorial = true;
        HintManager.Instance.ActivateHintButton(true);

        XboxLiveManager.Instance.UpdateRichPresence("RP_LOC02");
    }
}
