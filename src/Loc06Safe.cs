/*
 * Restores the safe in location 6 from the profile. Q602 plays the roll-back animation, and Q603
 * swaps the closed safe for the open one. The two checks are independent, so both can apply on the
 * same load.
 */
using UnityEngine;

public class Loc06Safe : MonoBehaviour
{
    public static Loc06Safe Instance;

    Animator anim;

    public GameObject safeClosed;
    public GameObject safeOpened;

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

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

        if(ProfileManager.Instance.loc06States.Q602Done == true)
        {
            AddRoll();
        }

        if (ProfileManager.Instance.loc06States.Q603Done == true)
        {
            OpenSafe();
        }
    }

    public void AddRoll()
    {
        anim.SetTrigger("RollBack");
    }

    public void OpenSafe()
    {
        safeClosed.SetActive(false);
        safeOpened.SetActive(true);
    }

}
