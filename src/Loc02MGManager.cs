/*
 * Acts as the single entry point for location 2's mini-games. LoadMG skips any game already
 * flagged done in the profile; otherwise it instantiates the matching prefab under the
 * hidden-panels object and turns off the hint button. Finishing a game sets its profile flag, runs
 * the matching ExecuteL2MG step and closes the game after one second; game 4 can also be parked in
 * a saved "Wait" state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loc02MGManager : MGImplementation
{
    public static Loc02MGManager Instance;
    public GameObject activeMG;

    private void Awake()
    {
        // The first instance becomes the shared Instance; any later copy destroys its whole
        // GameObject.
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
        switch (index)
        {
            case 1:
                if (!ProfileManager.Instance.loc02States.mg01Done)
                {
                    Debug.Log("MG 1 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 2:
                if (!ProfileManager.Instance.loc02States.mg02Done)
                {
                    Debug.Log("MG 2 Load");
                    LoadMGPrefab(index.ToString());
                }

                break;
            case 3:
                if (!ProfileManager.Instance.loc02States.mg03Done)
                {
                    Debug.Log("MG 3 Load");
                    LoadMGPrefab(index.ToString());
                }

                break;
            case 4:
                if (!ProfileManager.Instance.loc02States.mg04Done)
                {
                    Debug.Log("MG 4 Load");
                    LoadMGPrefab(index.ToString());
                }

                break;
            case 5:
                if (!ProfileManager.Instance.loc02States.mg05Done)
                {
                    Debug.Log("MG 5 Load");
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
        // The path is "MiniGames/Loc02/MG" plus the index, so LoadMG(3) loads
        // "MiniGames/Loc02/MG3". Only one game is tracked: loading another replaces activeMG
        // without destroying the previous one.
        activeMG = Instantiate(Resources.Load("MiniGames/Loc02/MG" + index) as GameObject);
        GameObject hiddenPanelsManager = Loc02HiddenPanelsManager.Instance.gameObject;
        activeMG.transform.SetParent(hiddenPanelsManager.transform, true);
        // Overrides the position kept by SetParent, placing the game at the parent's origin with
        // local z -50.
        activeMG.transform.localPosition = new Vector3(0f, 0f, -50f);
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

    public void SetMGWaitStatus(int index)
    {
        if (index == 4)
        {
            Debug.Log("MG 4 Wait");
            // Index 4 is the only game with a wait state; any other index only logs.
            ProfileManager.Instance.SaveString("L2MG4", "Wait");
        }
        else Debug.Log("Wrong MG Number");
        

    }

    public void SetMGDoneStatus(int index)
    {
        if (index == 1)
        {
            ProfileManager.Instance.loc02States.mg01Done = true;
            ExecuteL2MG1();
        }
        else if (index == 2)
        {
            ProfileManager.Instance.loc02States.mg02Done = true;
            ExecuteL2MG2();
        }
        else if (index == 3)
        {
            ProfileManager.Instance.loc02States.mg03Done = true;
            ExecuteL2MG3();
        }
        else if (index == 4)
        {
            ProfileManager.Instance.loc02States.mg04Done = true;
            ExecuteL2MG4();
        }
        else if (index == 5)
        {
            ProfileManager.Instance.loc02States.mg05Done = true;
            ExecuteL2MG5();
        }

        // Runs even for an index outside 1 to 5. Because the coroutine belongs to this manager, it
        // still finishes after the mini-game object it closes is gone.
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        DestroyActiveMG();
    }
}
