/*
 * A memory minigame: a note combination is shown for about ten seconds with the buttons locked,
 * and then the player repeats it on the button panel. WriteCombination collects the digits, and
 * Check judges them once as many have been entered as the target has. A correct entry advances to
 * the next combination; a wrong one steps back one level when possible and replays it. Each level
 * has a light whose Blick and Stop animator flags mark progress, and currentStep shows the level
 * index. Reaching the level index one below the number of combinations, or Skip, completes the
 * minigame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG03 : MonoBehaviour
{
    public static Loc05MG03 Instance;

    [Header("MG 3")]
    float counterTimeMax = 10f;
    public Text counter;
    public Text currentStep;
    /// <summary>
    /// Countdown driven by Update; while it is positive, the counter text stays visible.
    /// </summary>
    private float counterTime = 0f;

    public Button closeButton;

    public GameObject notePool;
    public GameObject noteScreen;

    /// <summary>
    /// Digits entered so far for the current level; cleared after each Check.
    /// </summary>
    private string combination = "";

    /// <summary>
    /// Each character is a note index into notes, so notes needs entries up to the largest digit,
    /// 5; the entry at currentCombinationIndex is the current target.
    /// </summary>
    public string[] combinations = new string[] { "5", "10", "243", "4532", "53241", "042531", "053241" };

    private int currentCombinationIndex = 0;

    public List<GameObject> notes = new List<GameObject>();
    public List<GameObject> lights = new List<GameObject>();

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
        SoundManager.Instance.PlayAudioFile("loc05_mg03_click_on");
        SoundManager.Instance.ChangeBackgroundMusic("loc05_mg03_ambient");

        currentStep.text = currentCombinationIndex.ToString();
        closeButton.onClick.AddListener(delegate { DestroyMG(); });
        StartBlick(true);
        ShowCombination();
    }

    public void WriteCombination(int value)
    {
        combination += value.ToString();
        ShowNote(value);
        Debug.Log("current combination:" + combination);
        // An entry is judged only once it is long enough, e.g. after the third digit for "243";
        // shorter input just shows notes.
        if (combination.Length == combinations[currentCombinationIndex].Length)
        {
            Debug.Log("check combination:" + combination + "VS right combination: " + combinations[currentCombinationIndex]);
            Check();
        }
    }

    void Update()
    {
        if (counterTime > 0f)
        {
            counter.gameObject.SetActive(true);
            counterTime -= Time.deltaTime;
            // The cast truncates, so 9.7 seconds shows "9", and the last fraction of a second
            // shows "0".
            counter.text = ((int)counterTime).ToString();
        }
        else
        {
            counter.gameObject.SetActive(false);
        }
    }


    public void Check()
    {
        HideAllNotes();
        if (combination == combinations[currentCombinationIndex])
        {
            StopBlick(true);
            currentCombinationIndex++;
            // With seven combinations the game is won when the index reaches 6, that is after six
            // correct entries without losing a level.
            if (currentCombinationIndex == combinations.Length - 1)
            {
                WinGame();
            }
            else
            {
                StartBlick(true);
                ShowCombination();
            }
        }
        else
        {
            // At level 0, a wrong entry only replays the first combination.
            if (currentCombinationIndex > 0)
            {
                // Blick is set false on the current level's light, then the index drops and the
                // previous light's Stop is set false before the replay.
                StartBlick(false);
                currentCombinationIndex--;
                StopBlick(false);
            }
            ShowCombination();
            SoundManager.Instance.PlayAudioFile("loc05_mg03_error");
        }
        currentStep.text = currentCombinationIndex.ToString();
        combination = "";
    }

    IEnumerator WaitThenHideHotes(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        Loc05MG03ButtonPanel.Instance.LockButtons(false);
        HideAllNotes();
    }
    private void ShowCombination()
    {
        // The buttons stay locked until WaitThenHideHotes unlocks them, which also re-enables any
        // buttons that SetNote disabled.
        Loc05MG03ButtonPanel.Instance.LockButtons(true);
        counterTime = counterTimeMax;
        char[] chars = combinations[currentCombinationIndex].ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            ShowNote(int.Parse(chars[i].ToString()));
        }
        // The delay is the maximum time cast to int, so the notes hide when the counter runs out.
        StartCoroutine(WaitThenHideHotes((int)counterTimeMax));
    }

    public void ShowNote(int value)
    {
        Debug.Log(value);
        notes[value].SetActive(true);
        // Reparenting under noteScreen moves the note into the display area; HideAllNotes moves
        // every note back to notePool.
        notes[value].transform.SetParent(noteScreen.transform);
    }

    public void HideAllNotes()
    {
        for (int i = 0; i < notes.Count; i++)
        {
            notes[i].transform.SetParent(notePool.transform);
            notes[i].SetActive(false);
        }
    }
    public void StartBlick(bool value)
    {
        // Lights are indexed by the current level, so lights needs one entry for each level
        // reached.
        lights[currentCombinationIndex].GetComponent<Animator>().SetBool("Blick", value);
    }

    public void StopBlick(bool value)
    {
        lights[currentCombinationIndex].GetComponent<Animator>().SetBool("Stop", value);
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg03_win");
        GameManager.Instance.UpdateMGDoneCount();

        Journal.Instance.SetQuestInvStatus("Q511");
        Journal.Instance.AddNewQuestByID("Q511");
        Loc05Jukebox.Instance.DeleteMG();
        Loc05MGManager.Instance.SetMGDoneStatus(3);

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg03_win");
        GameManager.Instance.UpdateMGSkipCount();
        Journal.Instance.SetQuestInvStatus("Q511");
        Journal.Instance.AddNewQuestByID("Q511");
        Loc05Jukebox.Instance.DeleteMG();
        Loc05MGManager.Instance.SetMGDoneStatus(3);

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Loc05MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc05MGManager.Instance.DestroyActiveMG();
    }
}
