/*
 * Swaps the blue safe door from its closed button to its opened state. Open hides the closed
 * button and shows the opened door and button. On load, when Q407 is saved as done, the closed
 * button is stripped first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04BlueSafeDoor : MonoBehaviour
{
    #region Variables
    public static Loc04BlueSafeDoor Instance;

    public Button closed;
    public Button opened;
    public GameObject doorOpened;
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
        if (ProfileManager.Instance.loc04States.Q407Done)
        {
            // Removing the listeners and the Slot and CursorGearChanger components leaves the
            // closed button inert.
            closed.onClick.RemoveAllListeners();
            Destroy(closed.GetComponent<Slot>());
            Destroy(closed.GetComponent<CursorGearChanger>());

            Open();
        }
    }

    public void Open()
    {
        closed.gameObject.SetActive(false);
        doorOpened.SetActive(true);
        opened.gameObject.SetActive(true);
    }
    #endregion
}
