/*
 * Moves the floor from empty, to a pile of parts, to fixed. Once the parts are shown, clicking
 * them opens minigame 2. Fixing the floor enables the ticket window button and circle. Start
 * replays both saved steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04Floor : MonoBehaviour
{
    #region Variables
    public static Loc04Floor Instance;

    public GameObject slot;      //empty floor
    public GameObject pileOfParts;
    public GameObject fixedFloor;
    public GameObject mgPointer;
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
        pileOfParts.GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowMG();
        });

        if (ProfileManager.Instance.loc04States.Q409Done)
        {
            ShowParts();
            ShowMGPointer(true);
        }

        // This check comes after the Q409 one, so with both saved the pointer turns on and then
        // off, leaving the fixed floor without a pointer.
        if (ProfileManager.Instance.loc04States.mg02Done)
        {
            ShowMGPointer(false);
            FixFloor();
        }
    }

    public void ShowMG()
    {
        Loc04MGManager.Instance.LoadMG(2);
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void ShowParts()
    {
        slot.SetActive(false);
        pileOfParts.SetActive(true);
    }

    public void FixFloor()
    {
        pileOfParts.SetActive(false);
        fixedFloor.SetActive(true);
        Loc04TicketWindow.Instance.EnableButton();
        Loc04TicketWindow.Instance.ShowCircle();
    }
    #endregion
}
