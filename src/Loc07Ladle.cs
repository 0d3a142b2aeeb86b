/*
 * Plays the ladle's Show animation in location 7 when Q701 is done. The Animator is fetched in
 * Start, so ShowLadle needs Start to have run before it is called.
 */
using UnityEngine;

public class Loc07Ladle : MonoBehaviour
{
    public static Loc07Ladle Instance;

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

        if (ProfileManager.Instance.loc07States.Q701Done == true)
        {
            ShowLadle();
        }
    }

    public void ShowLadle()
    {
        anim.SetTrigger("Show");
    }

}
