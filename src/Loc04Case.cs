/*
 * Routes clicks on the case's open button. Until minigame 6 is saved as done, it loads that
 * minigame through Loc04MGManager; after that, it shows the case panel through
 * Loc04HiddenPanelsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04Case : MonoBehaviour
{
    #region Variables
    public static Loc04Case Instance;

    public GameObject openButton;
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
        openButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowMG();
        });
    }

    public void ShowMG()
    {
        if (!ProfileManager.Instance.loc04States.mg06Done)
        {
            Loc04MGManager.Instance.LoadMG(6);
        }
        else
        {
            Loc04HiddenPanelsManager.Instance.ShowCCase();
        }
    }
    #endregion
}
