/*
 * Sets up the third location when its scene starts and tracks which of its puzzle goals are
 * finished. Start runs the blur, cursor and music setup, then restores saved state through
 * CheckSaves. Each Set method records a goal both in ProfileManager.Instance.loc03States and in a
 * matching field here. Update polls those fields every frame and, once engine, costume, barometr
 * and controlPanel are all set, runs the end sequence a single time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loc03Manager : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Static handle for other scripts; Awake keeps the first instance and destroys the GameObject
    /// of any later one.
    /// </summary>
    public static Loc03Manager Instance;
    /// <summary>
    /// Set when EndLevel starts, so Update does not call it again on later frames.
    /// </summary>
    bool done;
    public bool cupboardDoor,
    costumeStatus, engineStatus,
    barometrStatus, controlPanelStatus;
    #endregion

    #region Methods
    private void Awake()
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
        CursorManager.Instance.HideCursor(false);

        SoundManager.Instance.ResetBackgroundMusicNames();
        SoundManager.Instance.ChangeGameplayMusic("loc03_background_music");
        SoundManager.Instance.PlayGameplayMusic(true);

        // A saved key for the current scene means the location was visited before, so saved items
        // are shown; otherwise the journal records a first entry.
        if (ProfileManager.Instance.HasKey(ProfileManager.Instance.GetScene()))
        {
            Inventory.Instance.DisplayAllSavedItems();
        }
        else
        {
            Journal.Instance.EnterLocation();
        }

        ProfileManager.Instance.loc01States.tutorial = true;
        HintManager.Instance.ActivateHintButton(true);

        CheckSaves();
        XboxLiveManager.Instance.UpdateRichPresence("RP_LOC03");
    }

    /// <summary>
    /// Copies saved flags into the fields; it only ever sets fields to true and never clears them.
    /// </summary>
    void CheckSaves()
    {
        if (ProfileManager.Instance.loc03States.costume)
        {
            costumeStatus = true;
        }
        if (ProfileManager.Instance.loc03States.engine)
        {
            engineStatus = true;
        }
        if (ProfileManager.Instance.loc03States.barometr)
        {
            barometrStatus = true;
        }
        if (ProfileManager.Instance.loc03States.controlPanel)
        {
            controlPanelStatus = true;
        }
        if (ProfileManager.Instance.loc03States.cupboardDoor)
        {
            cupboardDoor = true;
        }
    }

    public void SetCostumeStatus()
    {
        ProfileManager.Instance.loc03States.costume = true;
        costumeStatus = true;
    }

    public void SetEngineStatus()
    {
        ProfileManager.Instance.loc03States.engine = true;
        engineStatus = true;
    }

    public void SetBarometrStatus()
    {
        ProfileManager.Instance.loc03States.barometr = true;
        barometrStatus = true;
    }

    public void SetControlPanelStatus()
    {
        ProfileManager.Instance.loc03States.controlPanel = true;
        controlPanelStatus = true;
    }

    /// <summary>
    /// Also hides the lock on Loc03BSmallCupboard; the cupboard flag is not part of the end
    /// condition in Update.
    /// </summary>
    public void SetCupboardDoorStatus()
    {
        ProfileManager.Instance.loc03States.cupboardDoor = true;
        Loc03BSmallCupboard.Instance.HideLock();
        cupboardDoor = true;
    }

    void Update()
    {
        // All four flags must be true, and done stops repeat calls while they stay true.
        if (Instance.engineStatus && Instance.costumeStatus && Instance.barometrStatus && Instance.controlPanelStatus && done == false)
        {
            done = true;
            EndLevel();
        }
    }

    void EndLevel()
    {
        CursorManager.Instance.HideCursor(true);
        GamepadCursor.Instance.HideGamepadCursor(true, true);
        Loc03Camera.Instance.ChangeLocation(4);
        AchievementManager.Instance.UnlockAchievement("ACH_11");
        StartCoroutine(WaitThenLoadNext());
    }

    /// <summary>
    /// After a two second wait, hides the target panel and the computer.
    /// </summary>
    IEnumerator WaitThenLoadNext()
    {
        yield return new WaitForSeconds(2.0f);
        Loc03HiddenPanelsManager.Instance.HideTargetPanel();
        Loc03Computer.Instance.Hide();
    }
    #endregion
}
