/*
 * Animates the first aid kit as a mixture and a bandage are added, and after Q415 renames the kit
 * to Q415_2_FirstAid. Start reapplies the rename from the saved Q415 flag, because object names
 * are not kept between loads.
 */
using UnityEngine;

public class Loc04FirstAid : MonoBehaviour
{
    #region Variables
    public static Loc04FirstAid Instance;

    Animator anim;
    public GameObject firstAid;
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

        if (ProfileManager.Instance.loc04States.Q415Done)
        {
            ChangeSlotName();
        }        
    }

    public void ChangeSlotName()
    {
        firstAid.name = "Q415_2_FirstAid";
    }

    public void AddMixture()
    {
        anim.SetTrigger("AddMixture");
    }

    public void AddBandage()
    {
        anim.SetTrigger("AddBandage");
    }
    #endregion
}
