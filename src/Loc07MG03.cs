/*
 * Runs a puzzle of toggling bar groups; each group is a Loc07MG03Breaks with four animator flags.
 * Groups call Check after every press, and the game is won as soon as any one group has all four
 * flags off. Winning or skipping marks game 3 done, sets a journal quest status, takes a
 * collectable, hides the garlic pressor's pointer and closes the game after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG03 : MonoBehaviour
{
    public static Loc07MG03 Instance;

    [Header("MG 3")]
    public Button closeButton;

    public List<Loc07MG03Breaks> breaks = new List<Loc07MG03Breaks>();

    /// <summary>
    /// Set on the first win, so that later Check calls, including the rest of the same loop, never
    /// call WinGame again.
    /// </summary>
    private bool win = false;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc07_mg03_ambient");
        SoundManager.Instance.PlayAudioFile("loc07_mg03_click_on");
        closeButton.onClick.AddListener(delegate
        {
            DestroyMG();
        });
    }

    public void Check()
    {
        for (int i = 0; i < breaks.Count; i++)
        {
            if(win == false)
            {
                if (breaks[i].CheckBools())
                {
                    win = true;
                    WinGame();
                }
            }
        }
    }

    /// <summary>
    /// group indexes breaks. bar is the bar number, 1–4.
    /// </summary>
    public void HideBreak(int group, int bar)
    {
        // Despite its name this toggles the bar's Show flag, so it can also show a hidden bar;
        // group must be a valid index into breaks.
        breaks[group].HideBreak(bar.ToString());
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc07_mg03_win");
        GameManager.Instance.UpdateMGDoneCount();
        Loc07MGManager.Instance.SetMGDoneStatus(3);

        Journal.Instance.SetQuestInvStatus("Q715");
        Inventory.Instance.TakeCollectable("ci_7_knife");

        Loc07GarlicPressor.Instance.ShowMGPointer(false);

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc07_mg03_win");
        GameManager.Instance.UpdateMGSkipCount();
        Loc07MGManager.Instance.SetMGDoneStatus(3);

        Journal.Instance.SetQuestInvStatus("Q715");
        Inventory.Instance.TakeCollectable("ci_7_knife");

        Loc07GarlicPressor.Instance.ShowMGPointer(false);

        StartCoroutine(Wait());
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
