/*
 * Keeps a single instance that opens the mini-game prefabs numbered 1 to 5 and closes them again.
 * LoadMG skips any game whose done flag in ProfileManager is set. LoadMGPrefab instantiates the
 * prefab under the hidden-panels object, sets the mini-game status on GameManager, hides the hint
 * button and remembers the current music. DestroyActiveMG reverses those steps, and
 * SetMGDoneStatus records completion and then closes the active game after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loc01MGManager : MonoBehaviour
{
    public static Loc01MGManager Instance;
    /// <summary>
    /// Only one game is tracked; loading another before closing overwrites this reference.
    /// </summary>
    GameObject activeMG;
    /// <summary>
    /// Music that was playing when the game opened; DestroyActiveMG switches back to it.
    /// </summary>
    string areaAmbient;

    private void Awake()
    {
        // A second instance destroys its own GameObject, so Instance keeps pointing at the first
        // one.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    public void LoadMG(int index)
    {
        // index + "" turns 3 into "3", which gives the resource path "MiniGames/Loc01/MG3".
        switch (index)
        {
            case 1:
                if (!ProfileManager.Instance.loc01States.mg01Done)
                    LoadMGPrefab(index + "");
                break;
            case 2:
                if (!ProfileManager.Instance.loc01States.mg02Done)
                    LoadMGPrefab(index + "");
                break;
            case 3:
                if (!ProfileManager.Instance.loc01States.mg03Done)
                    LoadMGPrefab(index + "");
                break;
            case 4:
                if (!ProfileManager.Instance.loc01States.mg04Done)
                    LoadMGPrefab(index + "");
                break;
            case 5:
                if (!ProfileManager.Instance.loc01States.mg05Done)
                    LoadMGPrefab(index + "");
                break;
            // Any index outside 1..5 only logs and loads nothing.
            default:
                Debug.Log("Wrong MG Number");
                break;
        }
    }

    public void LoadMGPrefab(string index)
    {
        HintManager.Instance.UpdateHelpTime();
        activeMG = Instantiate(Resources.Load("MiniGames/Loc01/MG" + index) as GameObject);

        GameObject MGsLayer = Loc01HiddenPanelsManager.Instance.gameObject;
        activeMG.transform.SetParent(MGsLayer.transform, false);
        activeMG.transform.localPosition = new Vector3(0, 0, -50);

        GameManager.Instance.SetMGStatus(true);
        HintManager.Instance.ActivateHintButton(false);

        // This runs after Instantiate but before the prefab's Start, which Unity calls later. A
        // prefab that changes music in Start, as the keypad game does, has therefore not yet
        // replaced the area track.
        areaAmbient = SoundManager.Instance.GetBackgroundMusicName();
    }

    public void DestroyActiveMG()
    {
        HintManager.Instance.UpdateHelpTime();
        SoundManager.Instance.PlayAudioFile("close_mg");
        SoundManager.Instance.ChangeBackgroundMusic(areaAmbient);
        HintManager.Instance.ActivateHintButton(true);

        GameManager.Instance.SetMGStatus(false);
        Destroy(activeMG);
    }

    public void SetMGDoneStatus(int index)
    {
        if (index == 1)
        {
            ProfileManager.Instance.loc01States.mg01Done = true;
        }
        else if (index == 3)
        {
            ProfileManager.Instance.loc01States.mg03Done = true;
        }
        else if (index == 4)
        {
            ProfileManager.Instance.loc01States.mg04Done = true;
        }
        else if (index == 5)
        {
            // Finishing game 5 also marks game 2 done. Index 2 has no branch of its own, so any
            // other index only schedules the close.
            ProfileManager.Instance.loc01States.mg05Done = true;
            ProfileManager.Instance.loc01States.mg02Done = true;
        }
        // The coroutine runs on this manager, not on the mini-game, so it is not tied to the
        // object that DestroyActiveMG removes.
        StartCoroutine(WaitThenDestroy());
    }

    IEnumerator WaitThenDestroy()
    {
        yield return new WaitForSeconds(2f);
        DestroyActiveMG();
    }
}
