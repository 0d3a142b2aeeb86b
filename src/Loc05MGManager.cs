/*
 * Opens and closes the location's mini-games and records which are finished. LoadMG checks the
 * profile's done flag for games 1 to 6 and instantiates the prefab only for unfinished ones.
 * LoadMGPrefab places it under the hidden panels manager and switches the game and hint state into
 * mini-game mode. DestroyActiveMG reverses that state and destroys the instance. SetMGDoneStatus
 * sets the done flag that later LoadMG calls check.
 */
using UnityEngine;

public class Loc05MGManager : MonoBehaviour
{
    public static Loc05MGManager Instance;

    /// <summary>
    /// activeMG is the most recent instance from LoadMGPrefab; each load replaces the reference,
    /// and DestroyActiveMG destroys whatever it holds.
    /// </summary>
    GameObject activeMG;
    void Awake()
    {

        // Keeps the first instance as Instance and destroys the game object of any later one.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

    }


    public void LoadMG(int index)
    {
        // A game whose done flag is set is not loaded again. Numbers outside 1 to 6 only log
        // "Wrong MG Number". Case 4 behaves like the others but logs nothing.
        switch (index)
        {
            case 1:
                {
                    if (!ProfileManager.Instance.loc05States.mg01Done)
                    {
                        Debug.Log("MG 01 Load");
                        LoadMGPrefab(index.ToString());
                    }
                    break;
                }
            case 2:
                {
                    if (!ProfileManager.Instance.loc05States.mg02Done)
                    {
                        Debug.Log("MG 02 Load");
                        LoadMGPrefab(index.ToString());
                    }
                    break;
                }
            case 3:
                {
                    if (!ProfileManager.Instance.loc05States.mg03Done)
                    {
                        Debug.Log("MG 03 Load");
                        LoadMGPrefab(index.ToString());
                    }
                    break;
                }
            case 4:
                {
                    if (!ProfileManager.Instance.loc05States.mg04Done)
                    {
                        LoadMGPrefab(index.ToString());
                    }
                    break;
                }
            case 5:
                {
                    if (!ProfileManager.Instance.loc05States.mg05Done)
                    {
                        Debug.Log("MG 05 Load");
                        LoadMGPrefab(index.ToString());
                    }
                    break;
                }
            case 6:
                {
                    if (!ProfileManager.Instance.loc05States.mg06Done)
                    {
                        Debug.Log("MG 06 Load");
                        LoadMGPrefab(index.ToString());
                    }
                    break;

                }
            default:
                {
                    Debug.Log("Wrong MG Number");
                    break;
                }
        }
    }

    public void LoadMGPrefab(string index)
    {
        HintManager.Instance.UpdateHelpTime();

        // The index string becomes part of the resource path, so LoadMG(4) loads
        // "MiniGames/Loc05/MG4". If no prefab exists there, the cast yields null and Instantiate
        // fails.
        activeMG = Instantiate(Resources.Load("MiniGames/Loc05/MG" + index) as GameObject);
        // World position is kept on reparenting, but the next two lines override it with local
        // position (0, 0, -50) and scale 0.7.
        activeMG.transform.SetParent(Loc05HiddenPanelsManager.Instance.transform, true);

        activeMG.transform.localPosition = new Vector3(0, 0, -50f);
        activeMG.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        // The game is set to mini-game mode and the hint button is disabled while the game is
        // open; DestroyActiveMG turns both back.
        GameManager.Instance.SetMGStatus(true);

        HintManager.Instance.ActivateHintButton(false);
    }

    public void DestroyActiveMG()
    {
        // Runs both for the close button and after the 2-second win or skip delay, so the close
        // sound plays in both cases.
        HintManager.Instance.UpdateHelpTime();

        SoundManager.Instance.PlayAudioFile("close_mg");

        HintManager.Instance.ActivateHintButton(true);

        GameManager.Instance.SetMGStatus(false);

        Destroy(activeMG);
    }

    public void SetMGDoneStatus(int index)
    {
        // Indexes 1 to 6 set the matching done flag; any other value changes nothing.
        if(index == 1)
        {
            ProfileManager.Instance.loc05States.mg01Done = true;
        }
        else if(index == 2)
        {
            ProfileManager.Instance.loc05States.mg02Done = true;
        }
        else if( index == 3)
        {
            ProfileManager.Instance.loc05States.mg03Done = true;
        }
        else if(index == 4)
        {
            ProfileManager.Instance.loc05States.mg04Done = true;
        }
        else if(index == 5)
        {
            ProfileManager.Instance.loc05States.mg05Done = true;
        }
        else if(index == 6)
        {
            ProfileManager.Instance.loc05States.mg06Done = true;
        }
    }
}
