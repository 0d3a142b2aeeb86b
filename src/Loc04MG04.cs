/*
 * Hosts the mini-game in which Loc04MG04Bug drifts down. A and D nudge the bug once per key press,
 * joystick button 1 closes the game, and the on-screen arrow buttons are hidden when a gamepad is
 * present. A win is triggered by Loc04MG04WinLine. Win and Skip differ only in the GameManager
 * counter; both complete the navigation panel, hide its pointer, pass 4 to SetMGDoneStatus and
 * close at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loc04MG04 : MonoBehaviour
{
    public static Loc04MG04 Instance;
    public GameObject rightButton;
    public GameObject leftButton;
    public Button closeButton;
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
        if (GamepadManager.Instance.gamepadExist)
        {
            rightButton.SetActive(false);
            leftButton.SetActive(false);
        }
        
        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg04_ambient");

        SoundManager.Instance.PlayAudioFile("loc04_mg04_click_on");
        closeButton.onClick.AddListener(() => { DestroyMG(); });
    }

    // Update is called once per frame
    void Update() {

        // GetKeyDown fires once per press, so holding a key moves the bug only one step.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Loc04MG04Bug.Instance.MoveLeft();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            Loc04MG04Bug.Instance.MoveRight();
        }

        // Closes through the manager without counting a win or a skip.
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            Loc04MGManager.Instance.DestroyActiveMG();
        }
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg04_win");
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        Loc04NavigationPanel.Instance.DoneMG();
        Loc04NavigationPanel.Instance.ShowMGPointer(false);

        Loc04MGManager.Instance.SetMGDoneStatus(4);

        DestroyMG();
    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg04_win");
        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(true);
        Loc04NavigationPanel.Instance.DoneMG();
        Loc04NavigationPanel.Instance.ShowMGPointer(false);

        Loc04MGManager.Instance.SetMGDoneStatus(4);

        DestroyMG();
    }

    public void DestroyMG()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
    }
}
