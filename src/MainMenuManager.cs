/*
 * Main menu controller, kept as a singleton. Start sets up the cursor, the menu music, the
 * profile, edition folders and the buy button. While the buttons panel is visible, Update opens or
 * closes the options and about panels from the keyboard. PlayLevel shows a loading bar. A
 * coroutine then loads the profile's scene, or the Cutscene scene first when that scene's cutscene
 * has not been marked as watched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    public static MainMenuManager Instance = null;

    public GameObject cameraUI;

    [Header("Buttons")]
    public GameObject darkModeOnButton;
    public GameObject darkModeOffButton;
    public GameObject buyFullButton;
    public GameObject exitButton;
    public GameObject logoPartText;

    [Header("Panels")]
    public GameObject buttonsPanel;
    public GameObject levelsPanel;

    [Header("Loading")]
    public GameObject loadingBar;
    public Image loadingBarFill;

    public GameObject blueIn;
    public GameObject cutsceneHolder;

    private int cheatClickCounter = 0;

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
        CursorManager.Instance.HideCursor(false);

        // SetUp loads the profile, which the level choice in WaitThenLoadLevel later reads.
        SetUp();
        SetUpForSE();
        SetUpForMobile();
        SetUpDarkMode();
    }
    private void SetUp()
    {
        Cursor.visible = true;

        GamepadCursor.Instance.freeMoving = false;
        CheckFullGame();

        // Clears the flag that MenuCutsceneManager.PlayCutscene sets, so it does not carry into a
        // level started from this menu.
        GameManager.Instance.fakeCutscene = false;

        //Checking Profiles
        ProfileManager.Instance.Load();
        SoundManager.Instance.PlayGameplayMusic(false);
        SoundManager.Instance.ChangeBackgroundMusic("mm_background");

        XboxLiveManager.Instance.UpdateRichPresence("RP_MAIN_MENU");
    }
    private void SetUpForSE()
    {
        // The Bonus and Strategic Guide folders are moved only in the collection edition.
        if (GameManager.Instance.collectionEdition == true)
        {
            //bonus folder is movable to root
            GameFoldersManager.Instance.MoveFolderToRoot("Bonus");
            GameFoldersManager.Instance.MoveFolderToRoot("Strategic Guide");
        }
    }
    private void SetUpForMobile()
    {

    }
    private void SetUpDarkMode()
    {

    }
    private void Update()
    {
        // Keys are ignored while the buttons panel is hidden, which includes the level list and
        // loading, since PlayLevel hides it.
        if (buttonsPanel.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape closes the about panel first when both panels are open. Otherwise it
                // closes options through ToGame, and with neither open it opens options.
                if (OptionsPanel.Instance != null || AboutPanelManager.Instance != null)
                {
                    if (AboutPanelManager.Instance != null)
                    {
                        AboutPanelManager.Instance.HidePanel();
                    }
                    else
                    {
                        OptionsPanel.Instance.ToGame();
                    }
                }
                else
                {
                    ShowOptionPanel();
                }
            }

            if(Input.GetKeyDown(KeyCode.I))
            {
                if (AboutPanelManager.Instance == null)
                {
                    ShowAboutPanel();
                }
                else
                {
                    AboutPanelManager.Instance.HidePanel();
                }

            }
        }
    }

    private void CheckFullGame()
    {
        // In the full game the buy button is hidden; in the demo it stays as set in the scene.
        if (GameManager.Instance.demo == false)
        {
            buyFullButton.SetActive(false);
        }
    }

    public void EnableDarkMode(bool value)
    {
        // The on button is shown when value is true, and the off button otherwise.
        darkModeOnButton.gameObject.SetActive(value);
        darkModeOffButton.gameObject.SetActive(!value);
        AppleHelpManager.Instance.EnableDarkMode();
    }

    public void ShowCutsceneHolder(bool value)
    {
        cutsceneHolder.SetActive(value);
    }

    public void BuyFull()
    {
        Application.OpenURL(SteamLinksManager.Instance.GetLinkByLinkName("dlc_link"));
    }

    public void ShowLevels(bool value)
    {
        levelsPanel.SetActive(value);
    }

    public void ShowOptionPanel()
    {
        // A new panel is instantiated on each call. SetParent with false keeps the prefab's local
        // layout under the UI camera, and scale is then reset to one.
        GameObject go = Instantiate(Resources.Load("UI/OptionsPanel")) as GameObject;
        go.transform.SetParent(cameraUI.transform, false);
        go.transform.localScale = Vector3.one;
    }

    public void ShowAboutPanel()
    {
        SoundManager.Instance.PlayAudioFile("open_about_panel");
        GameObject go = Instantiate(Resources.Load("UI/AboutPanel")) as GameObject;
        // If an about panel already exists, the new copy destroys itself in
        // AboutPanelManager.Awake.
        go.transform.SetParent(cameraUI.transform, false);
    }

    public void ReturnToMainPanel()
    {
        buttonsPanel.SetActive(true);
        levelsPanel.SetActive(false);
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    public void ShowButtons(bool value)
    {
        buttonsPanel.SetActive(value);
    }

    public void PlayLevel(string level)
    {
        ProfileCreator.Instance.ShowProfileView(false);
        buttonsPanel.SetActive(false);
        loadingBar.SetActive(true);
        levelsPanel.SetActive(false);
        // The scene comes from the profile in WaitThenLoadLevel, not from the level argument.
        StartCoroutine(WaitThenLoadLevel());
    }

    IEnumerator WaitThenLoadLevel()
    {
        // The bar shows 40 percent for two seconds, then 100 percent, and the scene loads half a
        // second later, about 2.5 seconds in total.
        loadingBarFill.fillAmount = 0.4f;
        yield return new WaitForSeconds(2f);

        loadingBarFill.fillAmount = 1f;
        SoundManager.Instance.PlayAudioFile("level_launch");
        FXManager.Instance.CreateBlurIn();

        yield return new WaitForSeconds(.5f);

        if (GameManager.Instance.demo == false)
        {
            // In the full game, a profile with Loc01Part set to "Taken" and still on Loc01 is
            // moved on to Loc02 before loading.
            if (ProfileManager.Instance.GetString("Loc01Part") == "Taken" && ProfileManager.Instance.GetScene() == "Loc01")
            {
                ProfileManager.Instance.SetScene("Loc02");
            }
        }

        // For example, Loc03 with "Loc03Cutscene" not set to "Watched" goes to the Cutscene scene
        // first. Loc01 and Loc04 always load directly.
        if (ProfileManager.Instance.GetScene() != "Loc01" && ProfileManager.Instance.GetScene() != "Loc04" && ProfileManager.Instance.GetString(ProfileManager.Instance.GetScene() + "Cutscene") != "Watched")
        {
            SceneManager.LoadScene("Cutscene");
        }
        else
        {
            SceneManager.LoadScene(ProfileManager.Instance.GetScene());
        }

    }

    public void PlayTestLevel()
    {
        SceneManager.LoadScene("Loc01 (Test)");
    }

    public void CheatPlayLevel(string level)
    {
        // The argument is appended to "Loc0", so "3" becomes "Loc03".
        ProfileManager.Instance.SetScene("Loc0" + level);

        // Unlike PlayLevel, only Loc04 skips the cutscene check here, so Loc01 can also go through
        // the Cutscene scene.
        if (ProfileManager.Instance.GetScene() != "Loc04" && ProfileManager.Instance.GetString(ProfileManager.Instance.GetScene() + "Cutscene") != "Watched")
        {
            SceneManager.LoadScene("Cutscene");
        }
        else
        {
            SceneManager.LoadScene(ProfileManager.Instance.GetScene());
        }
        
    }

    public void SetTutorialDone()
    {
        ProfileManager.Instance.loc01States.tutorial = true;
    }
}
