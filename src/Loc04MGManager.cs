/*
 * Opens and closes the location's minigames and records which ones are done. LoadMG(n), for n from
 * 1 to 6, loads the prefab only while the profile's matching flag is still false, so a finished
 * minigame cannot reopen. LoadMGPrefab instantiates it, marks a minigame as active and hides the
 * hint button, and DestroyActiveMG undoes these steps. SetMGDoneStatus sets the flag that LoadMG
 * checks. Only one minigame reference is kept, so loading a second one overwrites activeMG.
 */
using UnityEngine;

public class Loc04MGManager : MonoBehaviour
{
    public static Loc04MGManager Instance;

    /// <summary>
    /// The last minigame loaded; DestroyActiveMG destroys only this one.
    /// </summary>
    private GameObject activeMG;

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

    public void LoadMG(int index)
    {
        // Values outside 1 to 6 only log a message.
        switch (index)
        {
            case 1:
                if (!ProfileManager.Instance.loc04States.mg01Done)
                {
                    Debug.Log("MG 01 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 2:
                if (!ProfileManager.Instance.loc04States.mg02Done)
                {
                    Debug.Log("MG 02 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 3:
                if (!ProfileManager.Instance.loc04States.mg03Done)
                {
                    Debug.Log("MG 03 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 4:
                if (!ProfileManager.Instance.loc04States.mg04Done)
                {
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 5:
                if (!ProfileManager.Instance.loc04States.mg05Done)
                {
                    Debug.Log("MG 05 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            case 6:
                if (!ProfileManager.Instance.loc04States.mg06Done)
                {
                    Debug.Log("MG 06 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            default:
                //error
                Debug.Log("Wrong MG Number");
                break;
        }
    }
    public void LoadMGPrefab(string index)
    {
        HintManager.Instance.UpdateHelpTime();
        // The path is built from the index string, so LoadMG(6) loads the Resources asset
        // "MiniGames/Loc04/MG6".
        activeMG = Instantiate(Resources.Load("MiniGames/Loc04/MG" + index) as GameObject);
        // Parented under the hidden panels manager while keeping its world position, then moved to
        // that parent's local origin at z -50.
        activeMG.transform.SetParent(Loc04HiddenPanelsManager.Instance.transform, true);
        activeMG.transform.localPosition = new Vector3(0, 0, -50f);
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

    public void SetMGDoneStatus(int index)
    {
        // Indexes outside 1 to 6 set nothing.
        if (index == 1)
        {
            ProfileManager.Instance.loc04States.mg01Done = true;
        }
        else if (index == 2)
        {
            ProfileManager.Instance.loc04States.mg02Done = true;
        }
        else if (index == 3)
        {
            ProfileManager.Instance.loc04States.mg03Done = true;
        }
        else if (index == 4)
        {
            ProfileManager.Instance.loc04States.mg04Done = true;
        }
        else if (index == 5)
        {
            ProfileManager.Instance.loc04States.mg05Done = true;
        }
        else if (index == 6)
        {
            ProfileManager.Instance.loc04States.mg06Done = true;
        }
    }
}
