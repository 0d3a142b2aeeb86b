/*
 * Runs a swap puzzle. The first pressed part is held in part1, and the second press swaps the two
 * through the parts panel, clears both and checks whether the order is solved. Win and Skip differ
 * only in which counter GameManager updates. Both unlock an achievement, update the location's
 * control panel, mark minigame 5 done and close the puzzle after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG05 : MonoBehaviour
{
    public static Loc03MG05 Instance;

    /// <summary>
    /// Public because each Loc03MG05Part reads it to tell a first press from a second.
    /// </summary>
    [Header("MG 5")]
    public Loc03MG05Part part1;
    private Loc03MG05Part part2;

    public Loc03MG05PartsPanel partsPanel;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc03_mg05_ambient");
        SoundManager.Instance.PlayAudioFile("loc03_mg05_click_on");
    }
    /// <summary>
    /// The swap happens only on the second press; part1 stays selected until MoveParts clears both.
    /// </summary>
    public void PressButton(GameObject tempPart)
    {
        if(part1 == null)
        {
            part1 = tempPart.GetComponent<Loc03MG05Part>();
        }
        else
        {
            part2 = tempPart.GetComponent<Loc03MG05Part>();
            MoveParts();
        }
    }
    private void MoveParts()
    {
        partsPanel.ReplaceParts(part1, part2);
        ResetParts();
        CheckWin();
    }
    private void CheckWin()
    {
        if(partsPanel.CheckSequence())
        {
            Win();
        }
    }
    private void ResetParts()
    {
        part1 = null;
        part2 = null;
    } 
    public void Win()
    {  
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        
        AchievementManager.Instance.UnlockAchievement("ACH_10");
        SoundManager.Instance.PlayAudioFile("loc03_mg05_win");
        
        Loc03Manager.Instance.SetControlPanelStatus();
        Loc03ControlPanel.Instance.Hide();
        // Marking minigame 5 done also makes the manager show the help wheels.
        Loc03MGManager.Instance.SetMGDoneStatus(5);
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        
        AchievementManager.Instance.UnlockAchievement("ACH_10");
        SoundManager.Instance.PlayAudioFile("loc03_mg05_win");
        GameManager.Instance.UpdateMGSkipCount();
        
        Loc03Manager.Instance.SetControlPanelStatus();
        Loc03ControlPanel.Instance.Hide();
        Loc03MGManager.Instance.SetMGDoneStatus(5);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        Loc03MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
    }
}
