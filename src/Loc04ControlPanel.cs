/*
 * Handles the final control panel of the fourth location. ShowButton animates the red button in,
 * and ShowGlass reveals glass pieces one by one. PressButton starts a timed sequence that shows a
 * cinema effect, actions quest Q419 and then loads the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc04ControlPanel : MonoBehaviour
{
    #region Variables
    public static Loc04ControlPanel Instance;

    Animator anim;

    public List<GameObject> glass = new List<GameObject>();
    public Button redButton;

    int glassCounter;
    #endregion

    #region Methods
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
        anim = GetComponent<Animator>();
    }

    public void ShowButton()
    {
        anim.SetTrigger("Appear");
    }

    public void PressButton()
    {
        StartCoroutine(WaitThenLoadNext());
    }

    IEnumerator WaitThenLoadNext()
    {
        // The wait is two seconds before the cinema effect, then one more second before the next
        // level loads.
        yield return new WaitForSeconds(2.0f);
        Loc04Camera.Instance.ShowCinemaFX();
        Loc04QuestImplementation.Instance.ActionQuest("Q419", "ci_bug_machine_part");
        yield return new WaitForSeconds(1.0f);
        GameManager.Instance.LoadNextLevel();
    }

    public void ShowGlass()
    {
        glass[glassCounter].SetActive(true);
        glassCounter++;
        // The fourth call shows glass[3], raises the counter to 4 and adds quest Q419; other calls
        // add no quest.
        if (glassCounter == 4)
        {
            Journal.Instance.AddNewQuestByID("Q419");
        }
    }
    #endregion
}
