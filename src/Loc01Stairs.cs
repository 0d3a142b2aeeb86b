/*
 * Start turns the saved loc01States flags into four booleans and applies them to the stair
 * sprites. During play, the public Show methods set the same booleans and sprites. Clicking the
 * empty stairs moves the camera to area B and adds the area changer, but only once Q108 is done.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stairs with small, empty, roped and full states rebuilt from Q107b, Q108 and the saved ropes and
/// rungs flags.
/// </summary>
public class Loc01Stairs : MonoBehaviour {

    public static Loc01Stairs Instance;

    public GameObject stairsSmall;
    public GameObject stairsEmpty;
    public GameObject stairsRopes;
    public GameObject stairsFull;

    public bool stairsEmptyStatus;
    public bool stairsFullStatus;
    public bool stairsRopesStatus;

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
        if (ProfileManager.Instance.loc01States.Q107bDone)
        {
            stairsEmptyStatus = true;
        }

        if (ProfileManager.Instance.loc01States.Q108Done)
        {
            DestroySlot();

            // Q108 done forces the full state by itself, even when Q108StairsAdded is false, and
            // also removes the Slot component from the empty stairs.
            stairsFullStatus = true;
        }

        if (ProfileManager.Instance.loc01States.Q108RopesAdded)
        {
            stairsRopesStatus = true;
        }
        if (ProfileManager.Instance.loc01States.Q108StairsAdded)
        {
            stairsFullStatus = true;
        }

        // stairsSmall is the inverse of the empty state, so the two never show together after
        // Start. Ropes and full are switched on and off independently.
        stairsSmall.SetActive(!stairsEmptyStatus);
        stairsFull.SetActive(stairsFullStatus);
        stairsEmpty.SetActive(stairsEmptyStatus);
        stairsRopes.SetActive(stairsRopesStatus);

        stairsEmpty.GetComponent<Button>().onClick.AddListener(() => { SwitchCB(); });
    }

    void SwitchCB()
    {
        if (ProfileManager.Instance.loc01States.Q108Done)
        {
            Loc01SmoothCamera2D.Instance.switchCB();
            AreaBPointUp.Instance.AddAreaChanger();
        }
    }

    public void DestroySlot()
    {
        Destroy (stairsEmpty.GetComponent<Slot>());
    }

    public void ShowLoc01StairsEmpty()
    {
        // This state is not saved; on reload it comes back only from Q107bDone.
        stairsEmptyStatus = true;
        stairsSmall.SetActive(false);
        stairsEmpty.SetActive(true);
    }

    /// <summary>
    /// The ropes and rungs are saved; the empty state depends on the quest flag.
    /// </summary>
    public void ShowLoc01StairsRopes()
    {
        ProfileManager.Instance.loc01States.Q108RopesAdded = true;
        stairsRopesStatus = true;
        stairsRopes.SetActive(true);
    }

    public void ShowLoc01StairsFull()
    {
        ProfileManager.Instance.loc01States.Q108StairsAdded = true;
        stairsFullStatus = true;
        stairsFull.SetActive(true);
    }
}
