/*
 * Runs the fifth location's scene setup on start. This covers the blur, visible cursor and
 * location music, then saved inventory items on a revisit or a journal location entry on a first
 * visit, then the tutorial flag, the hint button and rich presence.
 */
using UnityEngine;

public class Loc05Manager : MonoBehaviour
{
	public static Loc05Manager Instance;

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

	void Start()
	{

        FXManager.Instance.CreateBlurOut();

        CursorManager.Instance.HideCursor (false );

		SoundManager.Instance.ResetBackgroundMusicNames ();
		SoundManager.Instance.ChangeGameplayMusic ("loc05_background_music");
		SoundManager.Instance.PlayGameplayMusic (true);

		if (ProfileManager.Instance.HasKey (ProfileManager.Instance.GetScene ()))
		{
			Inventory.Instance.DisplayAllSavedItems ();
		}
		else
		{
			Journal.Instance.EnterLocation ();
		}
        ProfileManager.Instance.loc01States.tutorial=true;
        HintManager.Instance.ActivateHintButton(true);

        XboxLiveManager.Instance.UpdateRichPresence ("RP_LOC05");
    }
}
