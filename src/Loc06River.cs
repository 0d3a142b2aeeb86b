/*
 * Restores and drives the river of location 6. Start reads the loc06 profile flags in order and
 * turns on the filter, minigame pointer, pump water, valve and bucket to match saved progress. The
 * pump button opens minigame 1 through Loc06MGManager. Start also arms the table's minigame 2 once
 * Q606 is done, which relies on Loc06Table's Awake having already set its Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc06River : MonoBehaviour
{
    public static Loc06River Instance;

    Animator anim;

    public GameObject waterBucket;
    public GameObject emptyBucket;
    public GameObject pumpWater;
    public GameObject mgPointer;
    public GameObject pump;
    public GameObject filter;
    public GameObject valve;
    public GameObject valveWater;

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

        if (ProfileManager.Instance.loc06States.Q606Done == true)
        {
            ShowFilter(true);

            AddMGLoaderListener();
            ShowMGPointer(true);

            // The table pointer is shown only while minigame 2 is unfinished. Loc06Table's own
            // Start hides it once mg02 is done.
            if (ProfileManager.Instance.loc06States.mg02Done == false)
            {
                Loc06Table.Instance.ShowMgPointer(true);
            }

            Loc06Table.Instance.AddListener();
        }

        if (ProfileManager.Instance.loc06States.mg01Done == true)
        {
            RenameSlot();
            ShowMGPointer(false);
            ShowPumpWater(true);
        }

        if (ProfileManager.Instance.loc06States.Q611Done == true)
        {
            ShowValve(true);
            ShowValveWater(true);
            ShowWaterBucket(true);
        }

    }

    private void LoadMG()
    {
        Loc06MGManager.Instance.LoadMG(1);
    }

    public void AddMGLoaderListener()
    {
        // Clearing the listeners first means repeated calls leave exactly one LoadMG handler on
        // the pump.
        pump.GetComponent<Button>().onClick.RemoveAllListeners();
        pump.GetComponent<Button>().onClick.AddListener(LoadMG);
    }

    public void ShowFilter(bool value)
    {
        filter.SetActive(value);
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void ShowValveWater(bool value)
    {
        valveWater.SetActive(value);
    }

    public void ShowPumpWater(bool value)
    {
        // The Pump trigger fires whatever the argument, so ShowPumpWater(false) still plays the
        // pump animation.
        anim.SetTrigger("Pump");
        pumpWater.SetActive(value);
    }

    public void ShowValve(bool value)
    {
        valve.SetActive(value);
    }

    public void ShowWaterBucket(bool value)
    {
        waterBucket.SetActive(value);
        // The full and empty buckets are always set opposite to each other.
        emptyBucket.SetActive(!value);
    }

    public void RenameSlot()
    {
        pump.name = "Q611_Pump";
    }
}
