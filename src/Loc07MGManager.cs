/*
 * Scene-level singleton for the location 7 puzzles, kept across loads only through the flags it
 * sets. LoadMG checks a puzzle's done flag in ProfileManager.loc07States before calling
 * LoadMGPrefab. LoadMGPrefab instantiates the puzzle under Loc07HiddenPanelsManager, sets the
 * mini-game status and hides the hint button. DestroyActiveMG undoes both and removes the puzzle.
 * SetMGDoneStatus sets the flag that later LoadMG calls read.
 */
using UnityEngine;

public class Loc07MGManager : MonoBehaviour
{
    public static Loc07MGManager Instance;
    
    /// <summary>
    /// Holds only the most recently loaded puzzle; DestroyActiveMG destroys that one.
    /// </summary>
    private GameObject activeMG;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second copy destroys itself; Instance keeps pointing at the first.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Only loads a puzzle whose done flag is still false, so a finished puzzle cannot be reopened.
    /// Index 4 loads "MiniGames/Loc07/MG4".
    /// </summary>
    public void LoadMG(int index)
    {
        switch (index)
        {
            case 1:
                if (ProfileManager.Instance.loc07States.mg01Done == false)
                {
                    Debug.Log("MG 01 Load");
                    // Passes the number unpadded, so prefabs are named MG1…MG4, not MG01.
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 2:
                if (ProfileManager.Instance.loc07States.mg02Done == false)
                {
                    Debug.Log("MG 02 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 3:
                if (ProfileManager.Instance.loc07States.mg03Done == false)
                {
                    Debug.Log("MG 03 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 4:
                if (ProfileManager.Instance.loc07States.mg04Done == false)
                {
                    LoadMGPrefab(index.ToString());
                }
                break;
            default:
                Debug.Log("Wrong MG Number");
                break;
        }
    }

    public void LoadMGPrefab(string index)
    {
        HintManager.Instance.UpdateHelpTime();

        activeMG = (GameObject)Instantiate(Resources.Load("MiniGames/Loc07/MG" + index));
        // The world position kept here is overwritten at once: the local position and scale that
        // follow put the puzzle at the manager's origin, at z -50 and 70% size.
        activeMG.transform.SetParent(Loc07HiddenPanelsManager.Instance.transform, true);
        activeMG.transform.localPosition = new Vector3(0, 0, -50);
        activeMG.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        // Marks a mini-game as open and hides the hint button while it is shown; DestroyActiveMG
        // reverses both, and both methods update the help time first.
        GameManager.Instance.SetMGStatus(true);
        HintManager.Instance.ActivateHintButton(false);
    }

    public void DestroyActiveMG()
    {
        HintManager.Instance.UpdateHelpTime();
        SoundManager.Instance.PlayAudioFile("close_mg");
        HintManager.Instance.ActivateHintButton(true);
        GameManager.Instance.SetMGStatus(false);
        Destroy(activeMG);
    }

    /// <summary>
    /// Indices outside 1–4 change nothing.
    /// </summary>
    public void SetMGDoneStatus(int index)
    {
        // Only the in-memory flag is set here; it does not close the open puzzle.
        if (index == 1)
        {
            ProfileManager.Instance.loc07States.mg01Done = true;
        }
        else if(index == 2)
        {
            ProfileManager.Instance.loc07States.mg02Done = true;
        }
        else if (index == 3)
        {
            ProfileManager.Instance.loc07States.mg03Done = true;
        }
        else if (index == 4)
        {
            ProfileManager.Instance.loc07States.mg04Done = true;
        }
    }
}
