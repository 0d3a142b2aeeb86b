/*
 * Runs a toggle puzzle. Each Loc04MG02Button flips itself when clicked, then flips one linked
 * button through ActiveOther, and the game is won once every button in buttons is done. Check runs
 * after the linked flip, so it sees both changes from a click. Win and Skip differ only in which
 * GameManager counter they bump; both fix the floor, hide its pointer, pass 2 to SetMGDoneStatus
 * and close after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loc04MG02 : MonoBehaviour
{
    public static Loc04MG02 Instance;

    public List<Loc04MG02Button> buttons = new List<Loc04MG02Button>();

    public Button closeButton;

    public int counter;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc04_mg02_click_on");

        closeButton.onClick.AddListener(() => { DestroyMG(); });
    }

    /// <summary>
    /// Takes a 1-based number and flips buttons[number−1] with no further cascade; list order, not
    /// buttonNumber, decides which button that is.
    /// </summary>
    public void ActiveOther(int i)
    {
        i--;
        buttons[i].SimpleDoneStatusChange();
    }

    public void Check()
    {
        counter = 0;
        for(int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].done)
            {
                counter++;
            }
        }

        if(counter == buttons.Count)
        {
            Win();
        }
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg02_win");
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        Loc04Floor.Instance.FixFloor();
        Loc04Floor.Instance.ShowMGPointer(false);
        Loc04MGManager.Instance.SetMGDoneStatus(2);


        StartCoroutine(Wait());

    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg02_win");
        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(true);
        Loc04Floor.Instance.FixFloor();
        Loc04Floor.Instance.ShowMGPointer(false);

        Loc04MGManager.Instance.SetMGDoneStatus(2);
        StartCoroutine(Wait());

    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        DestroyMG();
    }

    public void DestroyMG()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
    }
}
