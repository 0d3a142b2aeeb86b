/*
 * Shows the skimmer on the pan in location 7 when Q712 is done, as read from the profile once in
 * Start. ShowSkimmer sets its visibility directly.
 */
using UnityEngine;

public class Loc07Pan : MonoBehaviour
{
    public static Loc07Pan Instance;

    public GameObject skimmer;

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
        if(ProfileManager.Instance.loc07States.Q712Done == true)
        {
            ShowSkimmer(true);
        }
    }

    public void ShowSkimmer(bool value)
    {
        skimmer.SetActive(value);
    }

}
