/*
 * Drives the candy vase in location 7, which leads into minigame 1. After Q703, the folk animation
 * plays, the slot is removed, and the minigame loader and pointer appear; mg01Done then hides only
 * the pointer. The loader button calls LoadMG, and TakeCandy gives the candy collectable to the
 * inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07CandyVase : MonoBehaviour
{
    public static Loc07CandyVase Instance;

    public Animator anim;

    public GameObject mgPointer;
    public GameObject mgLoader;
    public GameObject slot;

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
        if(ProfileManager.Instance.loc07States.Q703Done == true)
        {
            ShowFolk();
            DestroySlot();
            ShowMGLoader(true);
            ShowMGPointer(true);
        }

        // Runs after the Q703 block, so a finished minigame overrides the pointer it just showed.
        // The loader itself stays active.
        if(ProfileManager.Instance.loc07States.mg01Done == true)
        {
            ShowMGPointer(false);
        }

        mgLoader.GetComponent<Button>().onClick.AddListener(() => {
            LoadMG();
        });
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void ShowMGLoader(bool value)
    {
        mgLoader.SetActive(value);
    }

    public void LoadMG()
    {
        Loc07MGManager.Instance.LoadMG(1);
    }

    public void TakeCandy()
    {
        Inventory.Instance.TakeCollectable("ci_7_candy");
    }

    public void ShowFolk()
    {
        anim.SetTrigger("Show");
    }

    public void DestroySlot()
    {
        Destroy(slot);
    }

    public void DestroyMGLoader()
    {
        Destroy(mgLoader);
    }

}
