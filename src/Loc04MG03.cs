/*
 * Runs a slide puzzle with one empty slot. Buttons take their color from their object names, and
 * pressing a colored button moves its color into the current empty slot and makes the pressed
 * button the new empty one. After every press Check counts Red among buttons 0–8 and Green among
 * 10–18, skipping index 9, and wins when both counts are nine. Win and Skip differ only in the
 * GameManager counter; both light and rename the signal panel, hide its pointer, add quest Q418,
 * pass 3 to SetMGDoneStatus and close at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loc04MG03 : MonoBehaviour
{
    public static Loc04MG03 Instance;

    public List<Loc04MG03Button> buttons = new List<Loc04MG03Button>();

    private Animator anim;

    public Button closeButton;
    public Button hintButton;

    /// <summary>
    /// The slot holding no color; it is set by the button named Empty at start and moved by
    /// Loc04MG03Button.Press.
    /// </summary>
    public GameObject currentEmpty;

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
        anim = GetComponent<Animator>();
        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg03_ambient");
        SoundManager.Instance.PlayAudioFile("loc04_mg03_click_on");
        closeButton.onClick.AddListener(() => { DestroyMG(); });
        hintButton.onClick.AddListener(() => { ShowHint(); });
    }

    public void SetEmpty(GameObject empty)
    {
        currentEmpty = empty;
    }

    public void ShowHint()
    {
        anim.SetTrigger("ShowHint");
    }

    /// <summary>
    /// Needs at least 19 buttons, kept in board order.
    /// </summary>
    public void Check()
    {
        int red = 0;
        int green = 0;

        for(int i = 0; i < 9; i++)
        {
            if(buttons[i].color == "Red")
            {
                red++;
            }
        }

        for (int i = 10; i < 19; i++)
        {
            if (buttons[i].color == "Green")
            {
                green++;
            }
        }

        if(red == 9 && green == 9)
        {
            Win();
        }
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg03_win");
        SkipMG.Instance.HideSkip(true);   
        GameManager.Instance.UpdateMGDoneCount();
        Loc04SignalPanel.Instance.ShowTicketLight(true);
        Loc04SignalPanel.Instance.Rename();
        Loc04SignalPanel.Instance.ShowMGPointer(false);
        Journal.Instance.AddNewQuestByID("Q418");
        Loc04MGManager.Instance.SetMGDoneStatus(3);

        DestroyMG();
    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg03_win");
        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(true);
        Loc04SignalPanel.Instance.ShowTicketLight(true);
        Loc04SignalPanel.Instance.Rename();
        Loc04SignalPanel.Instance.ShowMGPointer(false);
        Journal.Instance.AddNewQuestByID("Q418");
        Loc04MGManager.Instance.SetMGDoneStatus(3);

        DestroyMG();
    }

    public void DestroyMG()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
    }
}
