/*
 * Runs the frame of a grid mini-game: it wires the close button, starts the music and provides
 * WinGame and Skip. Nothing in this class calls WinGame. Both WinGame and Skip hide the skip
 * control, disable every grid slot button, mark game 4 done and close through the location manager
 * after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG04 : MonoBehaviour
{
    public static Loc06MG04 Instance;

    [Header("MG 4")]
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
        closeButton.onClick.AddListener(delegate { DestroyMG(); });

        SoundManager.Instance.ChangeBackgroundMusic("loc06_mg04_ambient");

        SoundManager.Instance.PlayAudioFile("loc06_mg04_click_on");
    }


    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);

        GameManager.Instance.UpdateMGDoneCount();
        // Blocking here runs in the same call as the win, before the 2-second wait starts.
        BlockButtons();

        SoundManager.Instance.PlayAudioFile("loc06_mg04_win");

        Loc06MGManager.Instance.SetMGDoneStatus(4);

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        // The only difference from WinGame is that the skip counter is updated instead of the done
        // counter.
        BlockButtons();

        SoundManager.Instance.PlayAudioFile("loc06_mg04_win");

        Loc06MGManager.Instance.SetMGDoneStatus(4);

        StartCoroutine(Wait());
    }

    /// <summary>
    /// Blocks the grid's buttons, so a click in the two-second wait cannot move the spider or win
    /// again.
    /// </summary>
    private void BlockButtons()
    {
        // Requires Loc06MG04Grid.Instance to exist and every entry in its slots to carry a Button.
        for (int i = 0; i < Loc06MG04Grid.Instance.slots.Count; i++)
        {
            Loc06MG04Grid.Instance.slots[i].GetComponent<Button>().interactable = false;
        }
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
