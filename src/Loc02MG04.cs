/*
 * Runs a six-step combination puzzle whose progress arrives through FinishCombination: each solved
 * combination lights the next lamp, and the last one wins. Winning or skipping saves a "Wait"
 * state through the manager and shows the reward object. The puzzle is marked done only when
 * TakeItem finds the bulb item in the inventory; TakeItem then takes the item and destroys this
 * mini-game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG04 : MonoBehaviour
{
    [Header("MG 4")]
    public Button closeButton;
    public Loc02MG04Lamps lamps;
    public Animator circles;
    public GameObject reward;

    string item = "ci_bulb_yellow";


    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc02_mg04_ambient");
        SoundManager.Instance.PlayAudioFile("loc02_mg04_click_on");
        closeButton.onClick.AddListener(delegate () { Loc02MGManager.Instance.DestroyActiveMG(); });
        // A saved "Wait" means the puzzle was already solved but the reward not collected, so
        // reopening jumps straight to the reward, without counting the win again.
        if (ProfileManager.Instance.GetString("L2MG4") == "Wait")
        {
            SkipMG.Instance.HideSkip(true);
            reward.SetActive(true);
        }
        
    }


    /// <summary>
    /// combNumber is the count of combinations solved so far, because the panel increments its
    /// index before calling. After the first match it is 1, which fires "Combination 2"; the sixth
    /// match gives 6, which is above 5 and wins.
    /// </summary>
    public void FinishCombination(int combNumber)
    {
        if (combNumber > 5)
        {
            lamps.ActivateNextLamp();
            Win();
        }
        else
        {
            lamps.ActivateNextLamp();
            circles.SetTrigger("Combination " + (combNumber + 1));
        }
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg04_win");
        GameManager.Instance.UpdateMGDoneCount();
        SkipMG.Instance.HideSkip(true);
        // Stores "Wait" rather than done, so the Start check above reopens straight to the reward
        // until TakeItem succeeds.
        Loc02MGManager.Instance.SetMGWaitStatus(4);
        reward.SetActive(true);
    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg04_win");
        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(true);
        Loc02MGManager.Instance.SetMGWaitStatus(4);
        reward.SetActive(true);
    }

    public void TakeItem()
    {
        // Only this path calls SetMGDoneStatus(4), which also closes the mini-game after the
        // manager's one-second delay.
        if (Inventory.Instance.isInventoryContainsItem(item))
        {
            Loc02MGManager.Instance.SetMGDoneStatus(4);
            Inventory.Instance.TakeCollectable(item);
            Destroy(gameObject);
        }
    }

}
