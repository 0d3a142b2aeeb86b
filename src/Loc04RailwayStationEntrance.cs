/*
 * Turns on the railway station entrance lamps over two quest steps. After Q403 the slot is renamed
 * to Q403_2_RWSign for the next step. After Q403_2 the lamps are shown and their animation is
 * triggered. Start reapplies both steps from the profile.
 */
using UnityEngine;

public class Loc04RailwayStationEntrance : MonoBehaviour
{
    #region Variables
    public static Loc04RailwayStationEntrance Instance;

    Animator anim;
    public GameObject slot;
    public GameObject lamps;
    public GameObject blades;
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
        anim = GetComponent<Animator>();

        if (ProfileManager.Instance.loc04States.Q403Done)
        {
            ChangeSlotName();
        }

        if (ProfileManager.Instance.loc04States.Q403_2Done)
        {
            AddLamps();
            ActivateLamps();
        }
    }

    public void ChangeSlotName()
    {
        slot.name = "Q403_2_RWSign";
    }

    public void AddLamps()
    {
        lamps.SetActive(true);
        // Showing the lamps also triggers their animation.
        ActivateLamps();
    }

    public void ActivateLamps()
    {
        anim.SetTrigger("ActivateLamps");
    }
    #endregion
}
