/*
 * Counts aligned tiles from L1MG4Button and sets the status button's sprite: six aligned turns it
 * green, disables it, sets win and waits one second before Win marks mini-game 4 done and shows
 * the monitor's success message. CheckWin only plays the wrong-answer sound while unsolved. Skip
 * reaches the same end state but raises the skip counter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class L1MG4Manager : MonoBehaviour
{
    public static L1MG4Manager Instance;
    [Header("MG 4")]
    public Image redButton;

    public int countRightPositions;

    public bool win;
    public float waitTime = 60;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc01_mg04_ambient");
        SoundManager.Instance.PlayAudioFile("loc01_mg04_click_on");

    }

    public void IncrementCount()
    {
        countRightPositions++;
        // The win check keeps the coroutine from starting a second time.
        if (countRightPositions == 6 && !win)
        {
            SoundManager.Instance.PlayAudioFile("loc01_mg04_done");
            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG04/green");
            redButton.GetComponent<Button>().interactable = false;
            win = true;
            SkipMG.Instance.HideSkip(true);
            StartCoroutine(WaitThenWin());
        }
        else
        {
            // Any count other than six shows red.
            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG04/red");
        }
    }

    public void CheckWin()
    {
        if (!win)
        {
            SoundManager.Instance.PlayAudioFile("loc01_mg04_wrong");
        }
    }

    public void DecrementCount()
    {
        countRightPositions--;
        // The count is compared after the drop, so only a fall from seven to six shows green.
        if (countRightPositions == 6)
        {
            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG04/green");
        }
        else
        {
            redButton.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG04/red");
        }
    }

    IEnumerator WaitThenWin()
    {
        // The one-second wait lets the done sound and green sprite show before Win runs.
        yield return new WaitForSeconds(1);
        Win();

    }
    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();

        SoundManager.Instance.PlayAudioFile("loc01_mg04_win");
        Loc01MGManager.Instance.SetMGDoneStatus(4);
        redButton.GetComponent<Button>().interactable = false;
        Loc01Monitor.Instance.ShowSuccessMessage();
    }

    public void Skip()
    {
        // MG04 Win

        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc01_mg04_win");

        Loc01MGManager.Instance.SetMGDoneStatus(4);

        GameManager.Instance.UpdateMGSkipCount();

        redButton.GetComponent<Button>().interactable = false;
        Loc01Monitor.Instance.ShowSuccessMessage();
    }

    public void DestroyMG()
    {
        Loc01MGManager.Instance.DestroyActiveMG();
    }
}
