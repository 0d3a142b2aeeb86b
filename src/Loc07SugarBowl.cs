/*
 * Singleton for the location 7 sugar bowl. It swaps between the whole and broken objects, and
 * Start shows the broken one when Q706Done is set.
 */
using UnityEngine;
public class Loc07SugarBowl : MonoBehaviour
{
    public static Loc07SugarBowl Instance = null;
    public Animator anim;

    public GameObject whole;
    public GameObject broken;

    private void Awake()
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

    private void Start()
    {
        if (ProfileManager.Instance.loc07States.Q706Done)
        {
            BreakGlass(true);
        }
    }

    public void BreakGlass(bool value)
    {
        // When value is true, the broken object is shown and the whole one hidden; false reverses
        // this.
        whole.SetActive(!value);
        broken.SetActive(value);
    }
}
