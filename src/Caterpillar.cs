/*
 * Drives a clickable character in the first location that either starts that location's cutscene,
 * says a line, or hands over the safe key. ShowBubble and CheckWin share the same reward test:
 * Q114 done, the safe key not yet owned, and Q110 taken in the journal. The done flag limits the
 * reward to once per scene load, and HideBubble, run by timers, returns the idle pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Caterpillar : MonoBehaviour
{
    public static Caterpillar Instance;

    public GameObject caterpillarIdle;
    public GameObject caterpillarSpeak;
    public GameObject caterpillarWin;
    public GameObject key;

    /// <summary>
    /// Set once the cutscene is queued; from then on ShowBubble does nothing.
    /// </summary>
    bool cutsceneLoad = false;
    bool done = false;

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

    private void Start()
    {
        if(ProfileManager.Instance.loc01States.Q114Done)
		{
            DestroyQuest();
        }
    }

    public void ShowBubble()
    {
        // Until the profile holds Loc01Cutscene = Watched, the first click starts the cutscene;
        // cutsceneLoad is then true, so the bubble block below is skipped on this click too.
        if (cutsceneLoad == false && ProfileManager.Instance.GetString("Loc01Cutscene") != "Watched")
        {
            cutsceneLoad = true;
            LoadCutscene();
        }
        if (done == false && cutsceneLoad == false)
        {
            caterpillarIdle.SetActive(false);
            if (ProfileManager.Instance.loc01States.Q114Done && ProfileManager.Instance.HasKey("ci_safe_key") == false && Journal.Instance.GetQuestTakenStatusByID("Q110") == true)
                ShowWinBubble();
            else
                ShowSimpleBubble();
        }
    }

    public void CheckWin()
    {
        bool q114Done = ProfileManager.Instance.loc01States.Q114Done;
        bool hasSafeKey = ProfileManager.Instance.HasKey("ci_safe_key");
        bool q110Taken = Journal.Instance.GetQuestTakenStatusByID("Q110");
        if (done == false && q114Done && !hasSafeKey && q110Taken)
        {
            ShowWinBubble();
        }
    }

    void ShowWinBubble()
    {
        // Setting done first blocks a second reward from ShowBubble or CheckWin.
        done = true;
        Destroy(caterpillarIdle.GetComponent<CursorGearChanger>());
        caterpillarIdle.SetActive(false);
        caterpillarSpeak.SetActive(false);
        caterpillarWin.SetActive(true);
        SoundManager.Instance.PlayAudioFile("loc01_worm_give_a_key");
        Inventory.Instance.TakeCollectable("ci_safe_key");
        SoundManager.Instance.PlayAudioFile("grab_primary_item");
        InventoryListManager.Instance.SetItemHintImage("ci_safe_key", "h_1_safe");
        // The win bubble stays 3 seconds, the plain bubble 5.
        StartCoroutine(HideWinBubbleByTime(3));
    }

    void ShowSimpleBubble()
    {
        caterpillarSpeak.SetActive(true);
        SoundManager.Instance.PlayAudioFile("loc01_click_to_worm");
        StartCoroutine(WaitThenHideBubble());
    }

    IEnumerator WaitThenHideBubble()
	{
        yield return new WaitForSeconds(5);
        HideBubble();
    }

	public void HideBubble()
	{
        // Stopping all coroutines keeps an older hide timer from closing a bubble shown later.
        StopAllCoroutines();
        caterpillarWin.SetActive(false);
        caterpillarSpeak.SetActive(false);
        caterpillarIdle.SetActive(true);
    }

    IEnumerator HideWinBubbleByTime(int time)
    {
        yield return new WaitForSeconds(time);
        HideBubble();
    }

    public void DestroyQuest()
    {
        Destroy(caterpillarIdle.GetComponent<QuestGiver>());
    }

    public void LoadCutscene()
    {
        FXManager.Instance.CreateFadeIn();
        FXManager.Instance.CreateBlurIn();
        // Tells GameManager to return after the cutscene; the scene switch happens 4 seconds after
        // the fade and blur start.
        GameManager.Instance.returnAfterCutscene = true;
        StartCoroutine(WaitThenLoad());
    }

    IEnumerator WaitThenLoad()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("Cutscene");
    }
}
