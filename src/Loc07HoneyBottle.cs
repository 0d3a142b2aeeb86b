/*
 * Lets the player take honey from the bottle in location 7 once, after quest Q705 has been taken.
 * Start replays the Reduce animation when the saved flag is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Loc07HoneyBottle : MonoBehaviour
{
    public static Loc07HoneyBottle Instance;

    public Animator anim;

    public GameObject bottle;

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
        if(ProfileManager.Instance.loc07States.honeyBottle == true)
        {
            anim.SetTrigger("Reduce");
        }

        bottle.GetComponent<Button>().onClick.AddListener(() => {
            ReduceHoney();
        });
    }

    public void ReduceHoney()
    {
        if(ProfileManager.Instance.loc07States.honeyBottle == false
            && Journal.Instance.GetQuestTakenStatusByID("Q705") == true)
        {
            // The flag is set before the item is taken, so any later click fails the first
            // condition and gives no second bottle.
            ProfileManager.Instance.loc07States.honeyBottle = true;
            anim.SetTrigger("Reduce");
            Inventory.Instance.TakeCollectable("ci_7_honey_bottle");
        }
    }

}
