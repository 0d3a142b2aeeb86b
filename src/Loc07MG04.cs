/*
 * Runs a puzzle of eight linked levers; each lever is a Loc07MG04Break with an animator Moved
 * flag. Clicking a lever toggles one or two others through MoveOther and then itself, and every
 * toggle calls Check, which wins once each lever's flag equals the matching entry of moveStatus.
 * Winning or skipping marks game 4 done, unlocks an achievement, opens the ice cream machine's
 * cover, sets a journal quest status and closes the game after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG04 : MonoBehaviour
{
    public static Loc07MG04 Instance;

    private Animator anim;

    [Header("MG 4")]
    public Button closeButton;
    public Button hintButton;

    public List<Loc07MG04Break> breaks = new List<Loc07MG04Break>();

    /// <summary>
    /// Target state by list position; breaks must have no more than eight entries, or Check reads
    /// past this array.
    /// </summary>
    private bool[] moveStatus = new bool[] { false, false, false, true, false, false, false, false };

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

    private void Start()
    {
        anim = GetComponent<Animator>();
        SoundManager.Instance.ChangeBackgroundMusic("loc07_mg04_ambient");
        SoundManager.Instance.PlayAudioFile("loc07_mg04_click_on");
        closeButton.onClick.AddListener(delegate
        {
            DestroyMG();
        });

        hintButton.onClick.AddListener(delegate
        {
            ShowHint();
        });
    }

    private void ShowHint()
    {
        anim.SetTrigger("Show");
    }

    public void Check()
    {
        // Counts agreements instead of stopping at the first mismatch; only a full count wins.
        int matches = 0;

        for (int i = 0; i < breaks.Count; i++)
        {
            if (breaks[i].GetMovedStatus() == moveStatus[i])
            {
                matches += 1;
            }
        }

        // An empty list also matches, since 0 equals 0.
        if (matches == breaks.Count)
        {
            WinGame();
        }
    }

    /// <summary>
    /// Each lever toggles the next one, lever 7 wraps to lever 0, and lever 3 toggles both 4 and 5.
    /// Example: clicking lever 3 toggles 4, 5 and then 3 itself, which makes three Check calls in
    /// one click.
    /// </summary>
    public void MoveOther(int index)
    {
        if (index == 0)
        {
            breaks[1].MoveBreak();
        }

        if (index == 1)
        {
            breaks[2].MoveBreak();
        }

        if (index == 2)
        {
            breaks[3].MoveBreak();
        }

        if (index == 3)
        {
            breaks[4].MoveBreak();
            breaks[5].MoveBreak();
        }

        if (index == 4)
        {
            breaks[5].MoveBreak();
        }

        if (index == 5)
        {
            breaks[6].MoveBreak();
        }

        if (index == 6)
        {
            breaks[7].MoveBreak();
        }

        if (index == 7)
        {
            breaks[0].MoveBreak();
        }
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc07_mg04_win");
        GameManager.Instance.UpdateMGDoneCount();
        BlockButtons();
        AchievementManager.Instance.UnlockAchievement("ACH_23");
        Loc07MGManager.Instance.SetMGDoneStatus(4);
        Loc07IceCreamMachine.Instance.ShowMGLoader(false);
        Loc07IceCreamMachine.Instance.OpenCover(true);
        Journal.Instance.SetQuestInvStatus("Q720");
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Same steps as WinGame, counting a skip instead of a completion.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc07_mg04_win");
        AchievementManager.Instance.UnlockAchievement("ACH_23");
        Loc07MGManager.Instance.SetMGDoneStatus(4);
        Loc07IceCreamMachine.Instance.ShowMGLoader(false);
        Loc07IceCreamMachine.Instance.OpenCover(true);
        Journal.Instance.SetQuestInvStatus("Q720");
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Blocks the breaks, so clicks in the two-second wait cannot win again.
    /// </summary>
    private void BlockButtons()
    {
        for (int i = 0; i < breaks.Count; i++)
        {
            breaks[i].GetComponent<Button>().interactable = false;
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Loc07MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc07MGManager.Instance.DestroyActiveMG();
    }
}
