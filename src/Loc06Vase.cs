/*
 * Restores the vase in location 6. With Q604 done, AddProp sets the Jump bool and shows the
 * sub-button.
 */
using UnityEngine;

public class Loc06Vase : MonoBehaviour
{
    public static Loc06Vase Instance;

    Animator anim;

    public GameObject subButton;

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

        if (ProfileManager.Instance.loc06States.Q604Done == true)
        {
            AddProp();
        }
    }

    public void AddProp()
    {
        // A bool parameter, unlike a trigger, stays set until something resets it.
        anim.SetBool("Jump", true);
        subButton.SetActive(true);
    }

}
