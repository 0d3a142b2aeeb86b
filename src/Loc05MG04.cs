/*
 * Runs a memory round game: a digit combination is shown, the player presses the same digit
 * buttons, and finishing every combination in the array wins. ShowCombination plays the current
 * combination on the example animators and locks the buttons for 2.5 seconds. WriteCombination
 * records each press by disabling that button and calls Check when the press count equals the
 * combination length. Check either moves forward one round or, on a mistake, steps back one round
 * and replays it. It keeps one light per round in step with currentCombinationIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG04 : MonoBehaviour
{
    public static Loc05MG04 Instance;

    [Header("MG 4")]
    public Button closeButton;
    public List<GameObject> buttons = new List<GameObject>();

    public List<GameObject> lights = new List<GameObject>();

    public List<GameObject> examples = new List<GameObject>();

    /// <summary>
    /// Each character is a digit used as an index into both buttons and examples, so both lists
    /// need at least ten entries (indexes 0 to 9: "210" uses 0 and "9632" uses 9). Array order is
    /// play order, and lights needs one entry per combination, seven here.
    /// </summary>
    private string[] combinations = new string[] {"235", "210", "9632", "4536", "57623", "45783", "457816"};

    /// <summary>
    /// stepCounter counts presses in the current round and is set back to 0 at the end of every
    /// Check.
    /// </summary>
    private int stepCounter;
    /// <summary>
    /// currentCombinationIndex selects both the combination and the light; a mistake can move it
    /// back by one.
    /// </summary>
    private int currentCombinationIndex;


    /// <summary>
    /// Keeps the first instance as Instance and destroys the game object of any later one.
    /// </summary>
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
        SoundManager.Instance.PlayAudioFile("loc05_mg04_click_on");

        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg04_ambient");

        closeButton.onClick.AddListener(delegate {  DestroyMG(); });

        

        // Light 0 starts blinking and the first combination plays before any press is possible.
        StartBlick(true);

        ShowCombination();

    }


    ////////////////////////////////

    public void WriteCombination(int value)
    {
        SoundManager.Instance.PlayAudioFile("loc05_mg04_click");

        // Disabling the button is the only record of the press. Check reads the interactable flags
        // and keeps no sequence, so press order does not matter: pressing 5, 3, 2 passes "235". A
        // disabled button cannot be pressed again, so each press in a round is a different button.
        buttons[value].GetComponent<Button>().interactable = false;

        stepCounter++;

        // Check runs when the press count reaches the combination length, whether or not the
        // presses were right. For "235", pressing 2, 3, 4 reaches 3, and Check finds only 2 of 3
        // digits matched.
        if (stepCounter == combinations[currentCombinationIndex].Length)
        {
            Check();
        }

    }

    public void Check()
    {
        bool isCorrect = false;

        char[] chars = combinations[currentCombinationIndex].ToCharArray();

        int clickedCounter = 0;

        for (int i = 0; i < chars.Length; i++)
        {
             // A digit that appears twice in a round would be counted twice here while needing
             // only one press.
             if (!buttons[int.Parse(chars[i].ToString())].GetComponent<Button>().interactable)
             {
                Debug.Log(int.Parse(chars[i].ToString()));
                 clickedCounter++;
             }
        }

        if (clickedCounter == chars.Length)
        {
            isCorrect = true;
        }

        if (isCorrect)
        {
            // Done is set before the index advances, so it lands on the light of the round just
            // solved.
            StopBlick(true);

            currentCombinationIndex++;

            // Win fires once the index passes the last entry, so all seven rounds are played.
            if (currentCombinationIndex == combinations.Length)
            {
                // win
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
            // A mistake in round 0 replays round 0, and a later mistake steps back one round.
            // StartBlick(false) clears Blink on the current light before the decrement.
            // StopBlick(false) then clears Done on the previous light, whose Blink was set when
            // its round began and is still true. Example: failing "9632" (index 2) clears Blink on
            // light 2, moves to index 1, clears Done on light 1 and replays "210".
            if (currentCombinationIndex > 0)
            {
                StartBlick(false);
                currentCombinationIndex--;
                StopBlick(false);
            }
            
            ShowCombination();

            SoundManager.Instance.PlayAudioFile("loc05_mg04_error");
        }

        // The reset happens after ShowCombination. Its coroutine re-enables every button after 2.5
        // s, which also wipes the presses recorded this round.
        stepCounter = 0;
    }

    /// <summary>
    /// Re-enables all buttons, which also clears every press recorded as a disabled button.
    /// </summary>
    IEnumerator WaitThenUnlockButtons(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        LockButtons(false);
    }

    public void LockButtons(bool value)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].GetComponent<Button>().interactable = !value;
        }
    }

    /// <summary>
    /// Locks the buttons, then fires the Show trigger on the example of every digit in the same
    /// frame, and unlocks them 2.5 s later.
    /// </summary>
    private void ShowCombination()
    {
        LockButtons(true);

        char[] chars = combinations[currentCombinationIndex].ToCharArray();

        for (int i = 0; i < chars.Length; i++)
        {
            ShowExample(int.Parse(chars[i].ToString()));
        }

        StartCoroutine(WaitThenUnlockButtons(2.5f));
    }

    public void ShowExample(int value)
    {
        Debug.Log(value.ToString());
        examples[value].GetComponent<Animator>().SetTrigger("Show");
    }

    public void StartBlick(bool value)
    {
        // StartBlick and StopBlick act on the light at currentCombinationIndex, so the order of
        // these calls relative to changing the index decides which light changes.
        lights[currentCombinationIndex].GetComponent<Animator>().SetBool("Blink", value);
    }

    public void StopBlick(bool value)
    {
        lights[currentCombinationIndex].GetComponent<Animator>().SetBool("Done", value);
    }

    /////////////////////////////////////

    public void WinGame()
    {
        // WinGame and Skip differ only in counting a completed or a skipped game. Both hide the
        // skip control, mark game 4 done and close 2 seconds later through Wait.
        SkipMG.Instance.HideSkip(true);

        SoundManager.Instance.PlayAudioFile("loc05_mg04_win");

        GameManager.Instance.UpdateMGDoneCount();

        Loc05EnergyContainers.Instance.DeleteMG();

        Loc05MGManager.Instance.SetMGDoneStatus(4);

        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);

        GameManager.Instance.UpdateMGSkipCount();

        SoundManager.Instance.PlayAudioFile("loc05_mg04_win");

        Loc05EnergyContainers.Instance.DeleteMG();

        Loc05MGManager.Instance.SetMGDoneStatus(4);

        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);

        Loc05MGManager.Instance.DestroyActiveMG();
    }


    //////////////////////////////
    /// 
    public void DestroyMG()
    {
        // The close button path destroys the game at once without marking it done.
        Loc05MGManager.Instance.DestroyActiveMG();
    }
}
