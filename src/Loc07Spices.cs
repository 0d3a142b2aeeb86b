/*
 * Singleton for the location 7 spices mechanism. AddHandler and AddGears store their flags in
 * loc07States, so Start can replay them after a reload. Start replays them in order: handler, then
 * the small move plus gears, then, when Q710Done is set, the rotation and slot removal.
 */
using UnityEngine;

public class Loc07Spices : MonoBehaviour
{
    public static Loc07Spices Instance = null;

    public Animator anim;
    public GameObject handler;
    public GameObject handlerFinish;
    public GameObject slot;
    /// <summary>
    /// These mirror the profile flags and are set only through AddGears and AddHandler, which Start
    /// also calls when restoring.
    /// </summary>
    public bool gearsAdded;
    public bool handlerAdded;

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

    void Start()
    {
        // The order matters: AddHandler shows the handler, and RotateSpices later hides it and
        // shows handlerFinish, so the finished state wins.
        if (ProfileManager.Instance.loc07States.spicesHandler == true)
        {
            AddHandler();
        }

        if (ProfileManager.Instance.loc07States.spicesGear == true)
        {
            // On reload the "LittleMove" trigger is fired again, so the animation replays.
            MakeLittleMove();
            AddGears();
        }

        if (ProfileManager.Instance.loc07States.Q710Done)
        {
            RotateSpices();
            DestroySlot();
        }
    }

    public void RotateSpices()
    {
        anim.SetTrigger("Rotate");

        handler.SetActive(false);
        handlerFinish.SetActive(true);
    }

    public void MakeLittleMove()
    {
        anim.SetTrigger("LittleMove");
    }

    public void AddGears()
    {
        // The profile flag is written first, so a reload restores the gears through Start.
        ProfileManager.Instance.loc07States.spicesGear = true;
        gearsAdded = true;
    }

    public void AddHandler()
    {
        // As with the gears, the saved flag lets Start show the handler again after a reload.
        ProfileManager.Instance.loc07States.spicesHandler = true;
        handlerAdded = true;
        handler.SetActive(true);
    }

    public void DestroySlot()
    {
        Destroy(slot);
    }
}
