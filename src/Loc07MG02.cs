/*
 * Runs a four-column combination lock built from Loc07MG02Colomn wheels. PressButton maps a button
 * name to one column stepping forward or back. Check then joins the names of the four columns and
 * wins when they equal a fixed code. Winning or skipping marks game 2 done in Loc07MGManager and
 * closes the game after one second; the close button closes it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG02 : MonoBehaviour
{
    public static Loc07MG02 Instance;

    [Header("MG 2")]
    public Button closeButton;

    public Loc07MG02Colomn colomn1;
    public Loc07MG02Colomn colomn2;
    public Loc07MG02Colomn colomn3;
    public Loc07MG02Colomn colomn4;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc07_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc07_mg02_click_on");
        closeButton.onClick.AddListener(delegate
        {
            DestroyMG();
        });

    }

    private void Check()
    {
        // This is string joining, not addition: columns showing 3, 3, 1 and 4 give "3314".
        if (colomn1.GetCurrentNumber() + colomn2.GetCurrentNumber() + colomn3.GetCurrentNumber() + colomn4.GetCurrentNumber() == "3314")
        {
            WinGame();
        }
    }

    public void PressButton(string buttonName)
    {
        // Names must match these strings exactly; an unknown name moves nothing, but Check still
        // runs.
        if (buttonName == "1 Next")
        {
            colomn1.Next();
        }
        else if (buttonName == "1 Prev")
        {
            colomn1.Previous();
        }
        else if (buttonName == "2 Next")
        {
            colomn2.Next();
        }
        else if (buttonName == "2 Prev")
        {
            colomn2.Previous();
        }
        else if (buttonName == "3 Next")
        {
            colomn3.Next();
        }
        else if (buttonName == "3 Prev")
        {
            colomn3.Previous();
        }
        else if (buttonName == "4 Next")
        {
            colomn4.Next();
        }
        else if (buttonName == "4 Prev")
        {
            colomn4.Previous();
        }

        Check();
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(false);
        GameManager.Instance.UpdateMGDoneCount();
        SoundManager.Instance.PlayAudioFile("loc07_mg02_win");
        Loc07MGManager.Instance.SetMGDoneStatus(2);
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Differs from WinGame only in counting a skip instead of a completion.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(false);
        GameManager.Instance.UpdateMGSkipCount();
        SoundManager.Instance.PlayAudioFile("loc07_mg02_win");
        Loc07MGManager.Instance.SetMGDoneStatus(2);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        Loc07MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc07MGManager.Instance.DestroyActiveMG();
    }
}
