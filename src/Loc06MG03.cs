/*
 * Runs a pair-matching card game. Each Loc06MG03Card reports a click to ChooseCard. The first
 * click of a turn is stored, and the second triggers CheckCards, which compares the two cards by
 * GameObject name. A match increments counter, and a mismatch tells both cards to flip back. The
 * game wins at 10 matches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG03 : MonoBehaviour
{
    public static Loc06MG03 Instance;

    [Header("MG 3")]
    public Button closeButton;

    /// <summary>
    /// counter holds the matched pairs found so far and is never decreased.
    /// </summary>
    private int counter;
    /// <summary>
    /// card1Checked is true while the first card of a turn is held and a second is awaited.
    /// </summary>
    private bool card1Checked;
    GameObject card1, card2;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc06_mg03_ambient");

        SoundManager.Instance.PlayAudioFile("loc06_mg03_click_on");


        closeButton.onClick.AddListener(delegate { DestroyMG(); });
    }

    private void Check()
    {
        // The test is for exactly 10, so the game needs at least ten pairs.
        if (counter == 10)
        {
            WinGame();
        }
    }

    public void ChooseCard(GameObject card)
    {
        // The card's own chosen flag keeps the same card from being reported twice in one turn.
        if (card1Checked)
        {
            card2 = card;
            CheckCards();
        }
        else
        {
            card1 = card;
            card1Checked = true;
        }
    }

    private void CheckCards()
    {
        // Pairs are matched by object name, so both cards of a pair must share a name. Matched
        // cards are not hidden and keep chosen set, so they can no longer be clicked.
        if (card1.name == card2.name)
        {
            counter++;
        }
        else
        {
            // Both cards flip back after their own 0.3-second delay.
            card1.GetComponent<Loc06MG03Card>().Hide();
            card2.GetComponent<Loc06MG03Card>().Hide();
        }

        // The turn is reset before Check, so the next click starts a new pair.
        card1Checked = false;
        Check();
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc06_mg03_win");

        GameManager.Instance.UpdateMGDoneCount();

        // WinGame and Skip both show the key, hide the loader, mark game 3 done and set quest
        // Q607's inventory status; they differ only in the counter updated.
        Loc06Books.Instance.ShowKey(true);
        Loc06Books.Instance.ShowMGLoader(false);

        Loc06MGManager.Instance.SetMGDoneStatus(3);

        Journal.Instance.SetQuestInvStatus("Q607");

        StartCoroutine(Wait());
    }
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);

        GameManager.Instance.UpdateMGSkipCount();

        SoundManager.Instance.PlayAudioFile("loc06_mg03_win");

        Loc06Books.Instance.ShowKey(true);
        Loc06Books.Instance.ShowMGLoader(false);

        Loc06MGManager.Instance.SetMGDoneStatus(3);

        Journal.Instance.SetQuestInvStatus("Q607");

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);

    

        Loc06MGManager.Instance.DestroyActiveMG();
    }

    //////////////////////////////
    public void DestroyMG()
    {
        Loc06MGManager.Instance.DestroyActiveMG();
    }
}
