/*
 * Singleton HUD. Each frame it copies the camera's x and y into its local position unless it is
 * hidden, and Escape toggles a pause panel loaded from Resources. On Awake it shows the PC panel
 * and hides the mobile one. On Start it may show the demo panel, and it offers a one-time rate
 * panel before the MainMenu scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    public static HUD Instance;
    public GameObject mobilePanel;
    public GameObject pcPanel;
    public GameObject demoPanel;
    public GameObject ratePanel;
    public GameObject hintMG;

    private bool hidden = false;

    Vector3 target = Vector3.zero;
    Transform mainCamera;

    GameObject pausePanel;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second HUD destroys itself, and the return skips the panel setup for it.
            Destroy(gameObject);
            return;
        }

        // Called with false, so the PC panel is active and the mobile panel hidden from the start.
        ShowMobilePanel(false);
    }

    private void Start()
    {
        mainCamera = Camera.main.transform;

        // The demo panel appears at start only when the demo flag is set and the profile string
        // under "Loc01Part" equals "Taken".
        if (GameManager.Instance.demo && ProfileManager.Instance.GetString("Loc01Part") == "Taken")
        {
            ShowDemoPanel(true);
        }
    }

    void ShowMobilePanel(bool value)
    {
        mobilePanel.SetActive(value);
        pcPanel.SetActive(!value);
    }

    public void ShowHintMg(bool value)
    {
        hintMG.SetActive(value);
    }

    void Update()
    {
        if (!hidden)
        {
            // Only x and y follow the camera. target.z stays 0 from its initial value.
            target.x = mainCamera.position.x;
            target.y = mainCamera.position.y;
            transform.localPosition = target;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowOptionPanel();
        }
    }

    public void ShowDemoPanel(bool value)
    {
        demoPanel.SetActive(value);
        if (value)
        {
            // Making it the last sibling draws it over the other children of the same parent.
            demoPanel.transform.SetAsLastSibling();
        }
    }

    public void ShowRatePanel()
    {
        // The rate panel is shown once per profile. The first call saves the "RatePanel" key and
        // swaps the demo panel for the rate panel. Later calls, or any call while ratePanelActive
        // is false, load MainMenu.
        if (GameManager.Instance.ratePanelActive)
        {
            if (!ProfileManager.Instance.HasKey("RatePanel"))
            {
                ProfileManager.Instance.SaveString("RatePanel", "Shown");
                demoPanel.SetActive(false);
                ratePanel.SetActive(true);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
            }
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        }
    }

    public void ToMainMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }

    public void ShowOptionPanel()
    {
        // Escape toggles: the first press creates the pause panel, the next resumes through it.
        if (pausePanel == null)
        {
            Debug.Log("Application on pause!");
            GameManager.Instance.SetGamePauseStatus(true);
            pausePanel = Instantiate(Resources.Load("UI/PausePanel")) as GameObject;
            // Passing false keeps the prefab's local layout under the HUD instead of its world
            // position.
            pausePanel.transform.SetParent(transform, false);
            pausePanel.transform.localScale = Vector3.one;
        }
        else
        {
            GameManager.Instance.SetGamePauseStatus(false);
            PausePanel.Instance.UnPauseGame();
        }
    }

    public void HideHUD()
    {
        // Hiding moves the HUD far off view at (20000, 20000). Showing it again needs no position
        // here, because Update resumes following the camera on the next frame.
        hidden = !hidden;
        if (hidden)
        {
            transform.localPosition = new Vector3(20000, 20000, 0);
        }
    }

    public void NextLevel()
    {
        GameManager.Instance.LoadNextLevel();
    }

}
