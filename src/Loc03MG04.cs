/*
 * Runs a puzzle in which nine buttons must be pressed in order from 1 to 9, each button's number
 * coming from its object name. A correct press advances the counter, a wrong one resets the
 * progress and every button, and the ninth correct press wins. Winning or skipping shows the
 * reward, saves a "Wait" state in the profile and, after one second, hands over the item and
 * closes the puzzle. If the profile already holds "Wait" when the puzzle starts, it wins at once,
 * so a reward left pending from an earlier run is given again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG04 : MonoBehaviour
{
    public static Loc03MG04 Instance;

    public List<Loc03MG04Button> buttons;
    public GameObject reward;
    public Text counter;

    [Header("MG 4")]
    private int index = 1;
    private string item = "ci_spiral_key";
    private string sequenceWin = "123456789";
    private string sequenceCurrent = "";
    
    void Awake(){
        if(Instance == null){
            Instance = this;
        }
        else{
            Destroy(this.gameObject);
        }
    }
    void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc03_mg04_ambient");
        SoundManager.Instance.PlayAudioFile("loc03_mg04_click_on");
        if(ProfileManager.Instance.GetString("L3MG4") == "Wait")
        {
            Win();
        }
    }

    public void WriteSequence(int number)
    {
        if(number == index)
        {
            // The counter shows index before the increment, so the first correct press shows 1/9
            // and the ninth shows 9/9.
            counter.text = index + "/9";
            index++;
            if(index == 10)
            {
                Win();
            }
        }
        else
        {
            ResetAllButtons();
        }
    }

    private void ResetAllButtons()
    {
        index = 1;
        counter.text = "0/9";
        for(int i = 0; i < buttons.Count; i++)
        {
            buttons[i].ResetButton();
        }
    }

    /// <summary>
    /// Finishes only when the inventory holds the item; otherwise the puzzle stays open and no done
    /// status is set.
    /// </summary>
    public void TakeItem()
    {
        if(Inventory.Instance.isInventoryContainsItem(item))
        {
            Loc03WeatherStation.Instance.Hide();
            Inventory.Instance.TakeCollectable(item);
            Loc03MGManager.Instance.SetMGDoneStatus(4);
            Loc03MGManager.Instance.DestroyActiveMG();
        }
    }

    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        
        SoundManager.Instance.PlayAudioFile("loc03_mg04_win");
       
        Journal.Instance.AddNewQuestByID("Q312");
        reward.SetActive(true);
        Loc03MGManager.Instance.SetMGWaitStatus(4);
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        
        SoundManager.Instance.PlayAudioFile("loc03_mg04_win");
        GameManager.Instance.UpdateMGSkipCount();
        
        Journal.Instance.AddNewQuestByID("Q312");
        reward.SetActive(true);
        Loc03MGManager.Instance.SetMGWaitStatus(4);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        TakeItem();
    }

    public void DestroyMG()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
    }
}
