/*
 * Sets up the fourth location when its scene starts and tracks four control-panel steps. Start
 * runs the scene setup (blur, cursor, music, saved items or a fresh journal entry, and the hint
 * button). It then calls CheckSaves, which replays each step already recorded in the profile
 * through StepDone. StepDone is also the entry point for steps finished during play. It records
 * the step in both the profile and a local flag, shows glass on the control panel, and calls
 * Check, which shows the panel button once all four local flags are true.
 */
using UnityEngine;

public class Loc04Manager : MonoBehaviour
{
	public static Loc04Manager Instance;

	public bool firstAidDone;
	public bool navigationDone;
	public bool jalousieDone;
	public bool fireStationDone;

	public bool blockDestroyed;

	public GameObject AreaDStick;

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
		CursorManager.Instance.HideCursor (false);

		SoundManager.Instance.ResetBackgroundMusicNames ();
		SoundManager.Instance.ChangeGameplayMusic ("loc04_background_music");
		SoundManager.Instance.PlayGameplayMusic (true);

		// A saved key under the current scene name means the scene was visited before, so saved
		// inventory items are shown instead of entering the location in the journal.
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

        // Runs after the scene setup and drives Loc04ControlPanel, so that instance must already
        // exist here.
        CheckSaves();

        XboxLiveManager.Instance.UpdateRichPresence ("RP_LOC04");
    }

	private void CheckSaves()
	{
		if (ProfileManager.Instance.loc04States.firstAid)
		{
			StepDone ("First Aid");
		}
		if (ProfileManager.Instance.loc04States.navigation)
		{
			StepDone ("Navigation");
		}
		if (ProfileManager.Instance.loc04States.jalousie)
		{
			StepDone ("Jalousie");
		}
		if (ProfileManager.Instance.loc04States.firestation)
		{
			StepDone ("Fire Station");
		}
	}

	public void StepDone(string stepID)
	{
		// An unknown stepID matches no case but still reaches Check.
		switch (stepID) 
		{
		case "First Aid":
			ProfileManager.Instance.loc04States.firstAid = true;
			Loc04ControlPanel.Instance.ShowGlass ();
			firstAidDone = true;
			break;
		case "Navigation":
			ProfileManager.Instance.loc04States.navigation = true;
			Loc04ControlPanel.Instance.ShowGlass ();
			navigationDone = true;
			break;
		case "Jalousie":
			ProfileManager.Instance.loc04States.jalousie = true;
			Loc04ControlPanel.Instance.ShowGlass ();
			jalousieDone = true;
			break;
		case "Fire Station":
			ProfileManager.Instance.loc04States.firestation = true;
			Loc04ControlPanel.Instance.ShowGlass ();
			fireStationDone = true;
			break;
		}

		Check ();
	}

	private void Check()
	{
		if (firstAidDone && navigationDone && jalousieDone && fireStationDone)
		{
			Loc04ControlPanel.Instance.ShowButton ();
		}
	}
}
