/*
 * Holds the disk puzzle's outcome. Start reads the saved mg02Status: "wait" restores the solved
 * panel through ResetToWin, and "open" shows the opened mirror and key card. Win and Skip set win,
 * count the result and save "wait" before calling ResetToWin, which lights the green lamp, shows
 * the key card and code, disables the three disk buttons and keeps the mirror closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class L1MG2Manager : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake is kept; a duplicate destroys its GameObject in Awake.
    /// </summary>
    public static L1MG2Manager Instance;

    [Header("MG 2")]
    public Button redButton, yellowButton, greenButton;

    public GameObject key_card;
    public GameObject codeGO;

    public GameObject mirrorOpen;
    public GameObject mirrorClosed;

    public GameObject red_lamp_active;
    public GameObject green_lamp_active;

    public GameObject slot;
    /// <summary>
    /// Read by L1MG2ButtonController.CheckWin to stop checking after a solve.
    /// </summary>
    public bool win;

    public float waitTime = 60;
    // Use this for initialization

    void Awake()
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
    }

    void Start()
    {
        SkipMG.Instance.HideSkip(true);

        if (ProfileManager.Instance.loc01States.mg02Status == "wait")
        {
            ResetToWin();
        }
        else if (ProfileManager.Instance.loc01States.mg02Status == "open")
        {
            OpenMirror();
        }

        SoundManager.Instance.ChangeBackgroundMusic("loc01_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc01_mg02_click_on");
    }
    public void DestroyMG()
    {
        Loc01MGManager.Instance.DestroyActiveMG();
    }

    public void OpenMirror()
    {
        // Solved disks keep the skip stopped.
        SkipMG.Instance.HideSkip(win);

        // Unlike ResetToWin, this shows the open mirror and leaves the code object and disk
        // buttons as they are.
        Destroy(slot);
        mirrorClosed.SetActive(false);
        mirrorOpen.SetActive(true);

        key_card.SetActive(true);

        red_lamp_active.SetActive(false);
        green_lamp_active.SetActive(true);
    }

    public void Win()
    {
        win = true;
        GameManager.Instance.UpdateMGDoneCount();

        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc01_mg02_win");
        // Saved before ResetToWin so that a reopened mini-game restores the solved state in Start.
        ProfileManager.Instance.loc01States.mg02Status = "wait";

        ResetToWin();

    }

    public void Skip()
    {
        win = true;
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();

        SoundManager.Instance.PlayAudioFile("loc01_mg02_win");
        ProfileManager.Instance.loc01States.mg02Status = "wait";
        ResetToWin();
    }

    void ResetToWin()
    {
        key_card.SetActive(true);

        red_lamp_active.SetActive(false);
        green_lamp_active.SetActive(true);

        codeGO.SetActive(true);

        yellowButton.interactable = false;
        greenButton.interactable = false;
        redButton.interactable = false;

        mirrorClosed.SetActive(true);
        mirrorOpen.SetActive(false);

        SkipMG.Instance.HideSkip(true);
    }
}
