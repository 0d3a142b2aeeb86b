/*
 * Shows the signal panel's lights, pointer and area changer from saved quest progress, and opens
 * minigame 3 when it is available. Start applies the saved flags in order, so later ones override
 * earlier ones, and then wires the panel's own button to ShowMG.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04SignalPanel : MonoBehaviour
{
    #region Variables
    public static Loc04SignalPanel Instance;

    public GameObject mgPointer;
    public GameObject areaChanger;
    public GameObject ticketLight;
    public GameObject signalLight;
    #endregion

    #region Methods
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
        if (ProfileManager.Instance.loc04States.Q410Done)
        {
            ShowSignalLight(true);
        }

        if (ProfileManager.Instance.loc04States.Q411Done)
        {
            ShowSignalLight(false);
            ShowMGPointer(true);
        }

        if (ProfileManager.Instance.loc04States.Q418Done)
        {
            ShowAreaChanger(true);
        }

        // Example: with Q410, Q411 and mg03 saved, the signal light goes on then off and the
        // pointer goes on then off, leaving only the ticket light shown.
        if (ProfileManager.Instance.loc04States.mg03Done)
        {
            ShowSignalLight(false);
            ShowTicketLight(true);
            ShowMGPointer(false);
            Rename();
        }

        GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowMG();
        });
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void ShowAreaChanger(bool value)
    {
        areaChanger.SetActive(value);        
    }

    public void ShowTicketLight(bool value)
    {
        ticketLight.SetActive(value);
    }

    public void ShowSignalLight(bool value)
    {
        signalLight.SetActive(value);
    }

    public void ShowMG()
    {
        // The minigame opens only after Q411 and before its own completion; other clicks do
        // nothing.
        if(ProfileManager.Instance.loc04States.Q411Done && !ProfileManager.Instance.loc04States.mg03Done)
        {
            Loc04MGManager.Instance.LoadMG(3);
        }
    }

    public void Rename()
    {
        gameObject.name = "Q418_SignalPanel";
    }
    #endregion
}
