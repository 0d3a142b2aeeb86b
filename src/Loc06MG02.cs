/*
 * Runs a card rotation puzzle. The children of panel are cards, their order is the state, and
 * their names are the values. Each of six buttons calls Replace on four positions, moving the four
 * cards one step around that block. Check then joins all child names in order and wins when the
 * result equals code. WinGame and Skip update the table, mark game 2 done, set quest Q611's
 * inventory status and close after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Loc06MG02 : MonoBehaviour
{
    public static Loc06MG02 Instance;

    [Header("MG 2")]
    public Button closeButton;
    public GameObject panel;

    public Button button1;
    public Button button2;
    public Button button3;
    public Button button4;

    public Button button5;
    public Button button6;

    /// <summary>
    /// The target is the joined child names in sibling order; with one-character names this needs
    /// twelve cards.
    /// </summary>
    public string code = "123456654321";
    /// <summary>
    /// checkCode is rebuilt from an empty string on every Check, so it always shows the current
    /// arrangement.
    /// </summary>
    public string checkCode = "";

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
        SoundManager.Instance.ChangeBackgroundMusic("loc06_mg02_ambient");

        SoundManager.Instance.PlayAudioFile("loc06_mg02_click_on");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });

        // Every set follows the pattern (i, i+1, i+4, i+5), which picks a 2×2 block in rows four
        // cards wide. Button1 takes the top-left block.
        button1.onClick.AddListener(delegate { Replace(0, 1, 4, 5); });
        button2.onClick.AddListener(delegate { Replace(2, 3, 6, 7); });
        button3.onClick.AddListener(delegate { Replace(4, 5, 8, 9); });
        button4.onClick.AddListener(delegate { Replace(6, 7, 10, 11); });
        button5.onClick.AddListener(delegate { Replace(1, 2, 5, 6); });
        button6.onClick.AddListener(delegate { Replace(5, 6, 9, 10); });
    }


    private void Check()
    {
        checkCode = "";

        for (int i = 0; i < panel.transform.childCount; i++)
        {
            checkCode += panel.transform.GetChild(i).name;
        }

        if (checkCode == code)
        {
            WinGame();
        }
    }

    public void Replace(int i1, int i2, int i3, int i4)
    {
        SoundManager.Instance.PlayAudioFile("loc06_mg02_click");


        // All four cards are fetched before any move, because each SetSiblingIndex shifts the
        // positions of the other children.
        GameObject card1 = panel.transform.GetChild(i1).gameObject;
        GameObject card2 = panel.transform.GetChild(i2).gameObject;
        GameObject card3 = panel.transform.GetChild(i3).gameObject;
        GameObject card4 = panel.transform.GetChild(i4).gameObject;
        
        // Traced for button1 on children A B C D E F: the result is E A C D F B. The card from 0
        // goes to 1, from 1 to 5, from 5 to 4 and from 4 to 0, while 2 and 3 stay put.
        card1.transform.SetSiblingIndex(i2);
        card2.transform.SetSiblingIndex(i4);
        card3.transform.SetSiblingIndex(i1);
        card4.transform.SetSiblingIndex(i3);

        Check();
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc06_mg02_win");

        GameManager.Instance.UpdateMGDoneCount();

        Loc06Table.Instance.ShowMgPointer(false);
        Loc06Table.Instance.DeactivateButton();
        Loc06Table.Instance.ShowValve(true);

        Loc06MGManager.Instance.SetMGDoneStatus(2);

        Journal.Instance.SetQuestInvStatus("Q611");

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc06_mg02_win");

        // The only difference from WinGame is that the skip counter is updated instead of the done
        // counter.
        GameManager.Instance.UpdateMGSkipCount();

        Loc06Table.Instance.ShowMgPointer(false);
        Loc06Table.Instance.DeactivateButton();
        Loc06Table.Instance.ShowValve(true);

        Loc06MGManager.Instance.SetMGDoneStatus(2);

        Journal.Instance.SetQuestInvStatus("Q611");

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

    /// /////////////////////////
    /// 
    public void ShowHint()
    {

    }

}
