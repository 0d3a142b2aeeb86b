/*
 * Keeps one persistent object that, every frame, checks whether a controller is connected,
 * switches between the OS pointer and the gamepad cursor, and maps controller buttons to game
 * actions. With a controller present, it reads the back, start and Y buttons, plus the right stick
 * for one mini-game. Shift and the triggers are read every frame to show or hide inventory hints.
 * The back button walks a fixed priority of open panels and, when none applies, closes the active
 * mini-game or hidden panel of the location the profile records. Other scripts read gamepadExist
 * and shiftPressed through Instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamepadManager : MonoBehaviour
{
    public static GamepadManager Instance;

    //xbox buttons
    public string xboxLT = "LT (Xbox)";
    public string xboxRT = "RT (Xbox)";
    public string xboxRX = "RJHorizontal (Xbox)";

    /// <summary>
    /// EnableCursor rewrites this every frame, and GamepadCursor.MoveCursor reads it.
    /// </summary>
    public bool gamepadExist = false;

    /// <summary>
    /// Stays true from the first frame shift or a trigger is held until the frame when all of them
    /// are released.
    /// </summary>
    public bool shiftPressed = false;

    private bool backTriggersPressed = false;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        // Only the surviving instance is kept across scene loads, because duplicates return before
        // this line.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // A connected controller locks and hides the OS mouse and shows the gamepad cursor, and
        // only then are its buttons read; shift and the triggers are read either way.
        EnableCursor(IsJoystickExist());
        if (gamepadExist)
        {
            DetectingBackButton();
            DetectingPauseButton();
            DetectingShowHintMGButton();
            DetectingLoc04MG04BugMovement();
        }
        DetectingShowInventoryHintButton();
    }

    private void DetectingLoc04MG04BugMovement()
    {
        if (Loc04MG04.Instance != null)
        {
            // The same right-stick axis also drives the slow cursor step in GamepadCursor, so both
            // move together while this mini-game is open. MoveRight or MoveLeft is called on every
            // frame the stick is off center.
            if (Input.GetAxis(xboxRX) > 0f)
            {
                Loc04MG04Bug.Instance.MoveRight();
            }
            if (Input.GetAxis(xboxRX) < 0f)
            {
                Loc04MG04Bug.Instance.MoveLeft();
            }
        }
    }

    /// <summary>
    /// if x pressed, show or hide playing mg hint
    /// </summary>
    private void DetectingShowHintMGButton()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton3)) //Y button
        {
            // Any exception from the hint press is caught and ignored, so the input checks after
            // it in Update still run.
            try
            {
                if (HintManager.Instance != null)
                {
                    HintManager.Instance.PressHint();
                }
            }
            catch
            {
                //no errors
            }
        }
    }

    /// <summary>
    /// show pause panel
    /// </summary>
    private void DetectingPauseButton()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton7)) //start button
        {
            // An open inventory selection is closed before the option panel opens, which also
            // drops any carried item.
            if (InventoryWindow.selected)
            {
                GamepadCursor.Instance.ShowInventoryItem(false, false);
            }
            if (HUD.Instance != null)
            {
                HUD.Instance.ShowOptionPanel();
            }
            // In the main menu the button opens options, or returns from them when an OptionsPanel
            // already exists.
            if (MainMenuManager.Instance != null)
            {
                if (OptionsPanel.Instance == null)
                {
                    MainMenuManager.Instance.ShowOptionPanel();
                }
                else
                {
                    OptionsPanel.Instance.ToGame();
                }
            }
        }
    }

    /// <summary>
    /// back anf BUTTON B pressed (close panels, go to previous scene)
    /// </summary>
    private void DetectingBackButton()
    {
        // Checks run in priority order. The profile selector and a hint mini-game are each handled
        // independently, then a cutscene skips to its scene. Otherwise, only the first match among
        // inventory selection, about panel, options, pause panel and profile builder is closed. If
        // none of those applies, the location's mini-game or hidden panel is closed.
        if(Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            Debug.Log("Pressed Back Button");

            //profile selector
            if (ProfileSelector.Instance != null)
            {
                Debug.Log("1");
                if (ConfirmDialogPanel.Instance != null)
                {
                    Debug.Log("1");
                    ConfirmDialogPanel.Instance.DestroyPanel();
                }
                else
                {
                    Debug.Log("1");
                    ProfileCreator.Instance.ShowProfileSelector(false);
                }
            }
            if (HintMG.Instance != null)
            {
                Debug.Log("1");
                HintMG.Instance.DestroyMG();
            }
            if (CutsceneManager.Instance != null)
            {
                Debug.Log("1");
                CutsceneManager.Instance.LoadScene();
            }
            else
            {
                if (InventoryWindow.selected)
                {
                    Debug.Log("1");
                    GamepadCursor.Instance.ShowInventoryItem(false, false);
                }
                else
                {
                    if (AboutPanelManager.Instance != null)
                    {
                        Debug.Log("1");
                        AboutPanelManager.Instance.HidePanel();
                    }
                    else
                    {
                        if (OptionsPanel.Instance != null)
                        {
                            Debug.Log("1");
                            OptionsPanel.Instance.ToGame();
                        }
                        else
                        {
                            if (PausePanel.Instance != null)
                            {
                                Debug.Log("1");
                                // With the pause panel open, HUD.ShowOptionPanel is called again,
                                // the same call the start button uses to open it.
                                HUD.Instance.ShowOptionPanel();
                            }
                            else if (ProfileBuilder.Instance != null)
                            {
                                Debug.Log("1");
                                ProfileBuilder.Instance.Close();
                            }
                            else
                            {
                                // Location handling is skipped in the MainMenu scene. The location
                                // comes from the profile's saved scene, not the active scene name,
                                // and names outside Loc01 to Loc07 do nothing.
                                if (SceneManager.GetActiveScene().name != "MainMenu")
                                {
                                    if (ProfileManager.Instance.GetScene() == "Loc01")
                                    {
                                        CheckActivePanelsForLoc01();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc02")
                                    {
                                        CheckActivePanelsForLoc02();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc03")
                                    {
                                        CheckActivePanelsForLoc03();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc04")
                                    {
                                        CheckActivePanelsForLoc04();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc05")
                                    {
                                        CheckActivePanelsForLoc05();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc06")
                                    {
                                        CheckActivePanelsForLoc06();
                                    }
                                    else if (ProfileManager.Instance.GetScene() == "Loc07")
                                    {
                                        CheckActivePanelsForLoc07();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void CheckActivePanelsForLoc01()
    {
        // The active mini-game is destroyed before the window check, so one press closes a
        // mini-game and, if GameManager reports a window open, also hides the target panel. With
        // no window open, switchAD is called only while AreaDGO is active.
        Loc01MGManager.Instance.DestroyActiveMG();

        if (GameManager.Instance.GetWindowStatus())
        {
            Loc01HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        {
            if (Loc01SmoothCamera2D.Instance.AreaDGO.activeInHierarchy)
            {
                Loc01SmoothCamera2D.Instance.switchAD();
            }
        }
    }

    private void CheckActivePanelsForLoc02()
    {
        // Same order as Loc01, without the camera step. Each of these location checks needs that
        // location's managers to exist.
        Loc02MGManager.Instance.DestroyActiveMG();

        if (GameManager.Instance.GetWindowStatus())
        {
            Loc02HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }
    private void CheckActivePanelsForLoc03()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
        if (GameManager.Instance.GetWindowStatus())
        {
            Loc03HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }
    private void CheckActivePanelsForLoc04()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
        if (GameManager.Instance.GetWindowStatus())
        {
            Loc04HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }

    private void CheckActivePanelsForLoc05()
    {
        Loc05MGManager.Instance.DestroyActiveMG();
        if (GameManager.Instance.GetWindowStatus())
        {
            Loc05HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }

    private void CheckActivePanelsForLoc06()
    {
        Loc06MGManager.Instance.DestroyActiveMG();
        if (GameManager.Instance.GetWindowStatus())
        {
            Loc06HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }

    private void CheckActivePanelsForLoc07()
    {
        Loc07MGManager.Instance.DestroyActiveMG();
        if (GameManager.Instance.GetWindowStatus())
        {
            Loc07HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }

    /// <summary>
    /// KEY SHIFT PRESSED - IN UPDATE
    /// </summary>
    private void DetectingShowInventoryHintButton()
    {
        // Trigger axes count as pressed at any value above zero.
        if(Input.GetAxis(xboxRT) > 0 || Input.GetAxis(xboxLT) > 0)
        {
            backTriggersPressed = true;
        }
        else
        {
            backTriggersPressed = false;
        }

        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || backTriggersPressed)
        {
            shiftPressed = true;
        }

        if (shiftPressed)
        {
            // Hints stay on while shift or a trigger is held; releasing them all turns hints off.
            if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift) && !backTriggersPressed)
            {
                shiftPressed = false;
                try
                {
                    InventoryListManager.Instance.ShowAllHints(false);
                }
                catch
                {
                    //no errors
                }
            }
        }

        if (shiftPressed)
        {
            try
            {
                // ShowAllHints(true) is called on every frame the keys are held, not only once.
                InventoryListManager.Instance.ShowAllHints(true);
            }
            catch
            {
                //no errors
            }
        }
    }

    /// <summary>
    /// Records the last value passed to ShowAllGamepadElements.
    /// </summary>
    private bool allGamepadObjectsShown = false;

    public void EnableCursor(bool value)
    {
        // Passing true locks and hides the OS pointer and activates the gamepad cursor object.
        // Passing false reverses all three, and Unity does not run the inactive cursor's Update.
        // GamepadCursor.Instance must be set, since this runs every frame.
        if(value == true)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }
        Cursor.visible = !value;
        gamepadExist = value;
        GamepadCursor.Instance.gameObject.SetActive(value);
    }

    private bool IsJoystickExist()
    {
        // Disconnected slots can report empty names, so only a non-empty name counts. For example,
        // {"", "pad"} gives true, while {} or {""} gives false.
        string[] joystickNames = Input.GetJoystickNames();
        foreach (var name in joystickNames)
        {
            if (name != "")
            {
                return true;
            }
        }
        return false;
    }

    public void ShowAllGamepadElements(bool value)
    {
        // Inactive objects are searched too, so elements that hid themselves are shown again.
        foreach(var element in FindObjectsOfType<GamepadElement>(true))
        {
            element.gameObject.SetActive(value);
        }
        allGamepadObjectsShown = value;
    }
}
