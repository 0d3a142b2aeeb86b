/*
 * Persistent developer cheat handler. Start reads four cheat entries from CheatParser, turning
 * each key name into a KeyCode and reading its enabled flag. While active is true, Update tracks
 * left shift; each enabled cheat whose key goes down while shift is held runs its action. Each
 * action catches and logs any exception, so a key pressed in a scene without the target manager
 * only writes a log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheatManager : MonoBehaviour
{
    public static CheatManager Instance = null;

    public bool active;
    /// <summary>
    /// The order is positional: entry 0 shows all levels, 1 shows a hint, 2 fills the minigame, and
    /// 3 loads the next level.
    /// </summary>
    private List<Cheat> cheats = new List<Cheat>();

    private bool shiftPressed;

    private KeyCode showAllLevelsButtonKey;
    private KeyCode hintTargetButtonKey;
    private KeyCode fillMGButtonKey;
    private KeyCode nextLevelButtonKey;

    private bool showAllLevelsCheat;
    private bool hintTargetCheat;
    private bool fillMGCheat;
    private bool nextLevelCheat;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        ParseCheats();
    }

    private void ParseCheats()
    {
        CheatParser cParser = new CheatParser();
        // The parsed list must hold at least four entries, or the indexing below throws during
        // Start.
        cheats = cParser.ParseCheats();

        // Enum.Parse is case-sensitive and throws on a name that is not a KeyCode member; for
        // example, "F1" parses to KeyCode.F1.
        showAllLevelsButtonKey = (KeyCode)Enum.Parse(typeof(KeyCode), cheats[0].GetButtonKey());
        hintTargetButtonKey = (KeyCode)Enum.Parse(typeof(KeyCode), cheats[1].GetButtonKey());
        fillMGButtonKey = (KeyCode)Enum.Parse(typeof(KeyCode), cheats[2].GetButtonKey());
        nextLevelButtonKey = (KeyCode)Enum.Parse(typeof(KeyCode), cheats[3].GetButtonKey());

        showAllLevelsCheat = cheats[0].GetActive();
        hintTargetCheat = cheats[1].GetActive();
        fillMGCheat = cheats[2].GetActive();
        nextLevelCheat = cheats[3].GetActive();
    }

    // Update is called once per frame
    void Update()
    {
        if (active == true)
        {
            // The flag follows the down and up events of the left shift key only; right shift does
            // not count.
            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                shiftPressed = true;
            }
            if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                shiftPressed = false;
            }

            // For example, holding left shift and pressing entry 3's key calls LoadNextLevel.
            if (shiftPressed == true)
            {
                // The four checks are independent, so several cheats can fire in the same frame if
                // their keys go down together.
                if (showAllLevelsCheat == true && Input.GetKeyDown(showAllLevelsButtonKey))
                {
                    ShowAllLevels();
                }

                if (hintTargetCheat == true && Input.GetKeyDown(hintTargetButtonKey))
                {
                    ShowHintTarget();
                }

                if(fillMGCheat == true && Input.GetKeyDown(fillMGButtonKey))
                {
                    FillMG();
                }

                if (nextLevelCheat == true && Input.GetKeyDown(nextLevelButtonKey))
                {
                    LoadNextLevel();
                }
            }
        }
    }

    private void LoadNextLevel()
    {
        // An exception from GameManager.LoadNextLevel is logged here and not passed on.
        try
        {
            GameManager.Instance.LoadNextLevel();
        }
        catch(Exception e)
        {
            Debug.Log("Use in locations: "+e);
        }
    }

    private void ShowAllLevels()
    {
        try
        {
            // Outside the main menu this call throws, and the catch below logs it.
            MainMenuManager.Instance.ShowLevels(true);
        }
        catch (Exception e)
        {
            Debug.Log("Player not in MainMenu EX: "+e);
        }
    }

    private void ShowHintTarget()
    {
        try
        {
            HintManager.Instance.CreateHint();
        }
        catch (Exception e)
        {
            Debug.Log("Hint Manager not exist EX: " + e);
        }
    }

    private void FillMG()
    {
        try
        {
            // Writes fillTime directly. When no SkipMG instance exists, the exception is logged
            // below.
            SkipMG.Instance.fillTime = 59.0f;
        }
        catch (Exception e)
        {
            Debug.Log("MG not exist. EX: " + e);
        }
    }
}
