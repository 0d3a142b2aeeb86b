/*
 * Makes the ticket window usable after the floor is fixed. EnableButton adds a click listener that
 * shows the bug window panel, and ShowCircle shows its circle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04TicketWindow : MonoBehaviour
{
    #region Variables
    public static Loc04TicketWindow Instance;

    public GameObject button;
    public GameObject circle;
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

    public void EnableButton()
    {
        // Each call adds one more listener to the button.
        button.GetComponent<Button>().onClick.AddListener(() =>
        {
            Loc04HiddenPanelsManager.Instance.ShowBBugWindow();
        });
    }

    public void ShowCircle()
    {
        circle.SetActive(true);
    }
    #endregion
}
