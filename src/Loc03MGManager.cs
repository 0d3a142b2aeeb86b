/*
 * Opens and closes Location 3's minigames one at a time and stores their progress in
 * ProfileManager. LoadMG opens a minigame only if its done flag is unset, instantiates its prefab
 * from Resources, and switches GameManager and HintManager into minigame mode. DestroyActiveMG
 * undoes that and destroys the prefab held in activeMG. Minigames report back through
 * SetMGDoneStatus and SetMGWaitStatus. Once minigame 5 is done, whether during this run or at a
 * later start, help wheels appear on scene objects whose quests are not yet taken.
 */
using UnityEngine;

public class Loc03MGManager : MonoBehaviour
{
    public static Loc03MGManager Instance;

    /// <summary>
    /// Holds the last instantiated minigame, the only one DestroyActiveMG destroys.
    /// </summary>
    public GameObject activeMG;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        if(ProfileManager.Instance.loc03States.mg05Done)
        {    
            ShowHelpWheels();
        }
    }

    /// <summary>
    /// Indices 1–5 map to the done flags mg01Done to mg05Done. A minigame already marked done is
    /// not reopened, and any other index only logs.
    /// </summary>
    public void LoadMG(int index)
    {
        switch(index)
        {
            
            case 1:
            {
                if(!ProfileManager.Instance.loc03States.mg01Done)
                {
                    Debug.Log("MG 01 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            }
            case 2:
            {
                if(!ProfileManager.Instance.loc03States.mg02Done)
                {
                    Debug.Log("MG 02 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            }
            case 3:
            {
                if(!ProfileManager.Instance.loc03States.mg03Done)
                {
                    Debug.Log("MG 03 Load");
                    LoadMGPrefab(index.ToString());
                }
                break;
            }
            case 4:
            {
                if(!ProfileManager.Instance.loc03States.mg04Done)
                {
                    LoadMGPrefab(index.ToString());
                }
                break;
            }
            case 5:
            {
                if(!ProfileManager.Instance.loc03States.mg05Done)
                {
                    Debug.Log("MG 05 Load");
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

    /// <summary>
    /// The resource path is "MiniGames/Loc03/MG" plus the index string, so LoadMG's int 3 loads
    /// MG3. The prefab is parented with worldPositionStays false, so the local position and 0.7
    /// scale set next are relative to the hidden panels manager, and the -50 offset is along that
    /// panel's local z axis.
    /// </summary>
    public void LoadMGPrefab(string index)
    {
        HintManager.Instance.UpdateHelpTime();
        
        activeMG = Instantiate(Resources.Load("MiniGames/Loc03/MG" + index) as GameObject);
        activeMG.transform.SetParent(Loc03HiddenPanelsManager.Instance.transform, false);
        activeMG.transform.localPosition = new Vector3(0, 0, -50);

        activeMG.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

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
    /// Each call resets HintManager's help time. Indices outside 1–5 change no flag, and only index
    /// 5 does anything beyond setting its flag.
    /// </summary>
    public void SetMGDoneStatus(int index)
    {
        HintManager.Instance.UpdateHelpTime();
        
        if(index == 1)
        {
            ProfileManager.Instance.loc03States.mg01Done = true;
            return;
        }
        else if(index == 2)
        {
            ProfileManager.Instance.loc03States.mg02Done = true;
            return;
        }
        else if(index == 3)
        {
            ProfileManager.Instance.loc03States.mg03Done = true;
            return;
        }
        else if(index == 4)
        {
            ProfileManager.Instance.loc03States.mg04Done = true;
            return;
        }
        else if(index == 5)
        {
            ProfileManager.Instance.loc03States.mg05Done = true;
            ShowHelpWheels();
            return;
        }
    }

    /// <summary>
    /// Only minigame 4 has a wait state; the saved "Wait" string is what Loc03MG04.Start reads to
    /// give its reward again.
    /// </summary>
    public void SetMGWaitStatus(int index)
    {
        if(index == 4)
        {
            Debug.Log("MG 04 Wait");
            ProfileManager.Instance.SaveString("L3MG4", "Wait");
            return;
        }
        Debug.Log("Wrong MG Number");
    }

    /// <summary>
    /// Each wheel is shown only while its own quest (Q306, Q309 or Q311) is not taken, and each
    /// quest is checked separately; nothing here hides a wheel.
    /// </summary>
    private void ShowHelpWheels()
    {
        Debug.Log("fwFWFWFWfwefwefwfwFWEFs");
        if(!Journal.Instance.GetQuestTakenStatusByID("Q306"))
        {
            Loc03Capsule.Instance.ShowWheel(true);

        }

        if(!Journal.Instance.GetQuestTakenStatusByID("Q309"))
        {
            Loc03Computer.Instance.ShowWheel(true);

        }

        if(!Journal.Instance.GetQuestTakenStatusByID("Q311"))
        {
            L3Barometr.Instance.ShowWheel(true);
        }
    }
}
