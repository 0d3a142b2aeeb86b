/*
 * Runs the navigation panel minigame, number 4, which loads on a click. DoneMG swaps the panel for
 * its finished view, saves the minigame as done through Loc04MGManager and reports the Navigation
 * step to Loc04Manager. Start restores the finished view from the saved flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04NavigationPanel : MonoBehaviour
{
    #region Variables
    public static Loc04NavigationPanel Instance;

    public Button navigationPanel;
    public GameObject navigationPanelDone;
    public GameObject mgPointer;
    #endregion

    #region Methods
    void Awake()
    {
        if(Instance == null)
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
        navigationPanel.onClick.AddListener(() =>
        {
            ShowMG();
        });

        if (ProfileManager.Instance.loc04States.mg04Done)
        {
            // Disabling and hiding the button keeps it from loading the minigame again; this
            // matches DoneMG, except that nothing is saved or reported.
            navigationPanel.interactable = false;
            navigationPanel.gameObject.SetActive(false);
            navigationPanelDone.gameObject.SetActive(true);
            ShowMGPointer(false);
        }
        else
        {
            ShowMGPointer(true);
        }
    }

    void ShowMG()
    {
         Loc04MGManager.Instance.LoadMG(4);
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void DoneMG()
    {
        navigationPanel.interactable = false;
        navigationPanel.gameObject.SetActive(false);
        navigationPanelDone.gameObject.SetActive(true);
        Loc04MGManager.Instance.SetMGDoneStatus(4);
        Loc04Manager.Instance.StepDone("Navigation");
    }
    #endregion
}
