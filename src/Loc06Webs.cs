/*
 * Restores the web in location 6 by playing HideWeb once Q613 is done. This is the same quest that
 * lets Loc06Stuff move the bag and box.
 */
using UnityEngine;

public class Loc06Webs : MonoBehaviour
{
    public static Loc06Webs Instance;

    Animator anim;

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

        if (ProfileManager.Instance.loc06States.Q613Done == true)
        {
            HideWeb();
        }
    }

    public void HideWeb()
    {
        anim.SetTrigger("HideWeb");
    }

}
