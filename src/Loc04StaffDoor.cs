/*
 * Swaps the staff door from closed to opened, either on an Open call or at scene start when Q408
 * is saved as done, so a reload keeps it open.
 */
using UnityEngine;

public class Loc04StaffDoor : MonoBehaviour
{
    #region Variables
    public static Loc04StaffDoor Instance;

    public GameObject closed;
    public GameObject opened;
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
        if (ProfileManager.Instance.loc04States.Q408Done)
        {
            Open();
        }
    }

    public void Open()
    {
        closed.SetActive(false);
        opened.SetActive(true);
    }
    #endregion
}
