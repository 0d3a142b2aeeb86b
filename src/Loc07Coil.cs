/*
 * Hides the coil's thread in location 7 once Q704 is done. The same flag makes Loc07BreadHouse
 * play its rope animation.
 */
using UnityEngine;

public class Loc07Coil : MonoBehaviour
{
    public static Loc07Coil Instance;

    public GameObject thread;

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
        if(ProfileManager.Instance.loc07States.Q704Done == true)
        {
            ShowThread(false);
        }
    }

    public void ShowThread(bool value)
    {
        thread.SetActive(value);
    }
}
