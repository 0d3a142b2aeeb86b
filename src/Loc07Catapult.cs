/*
 * Builds and fires the catapult in location 7. Q711 adds the bung and renames the slot, and Q711_2
 * adds the spoon and turns the slot into a transition. Clicking the slot then plays the launch
 * animation and, half a second later, moves the camera to location 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Loc07Catapult : MonoBehaviour
{
    public static Loc07Catapult Instance;

    public Animator anim;

    public bool spoonAdded;
    public bool bungAdded;

    public GameObject slot;
    public GameObject spoon;
    public GameObject bung;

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
	void Start ()
    {
		if(ProfileManager.Instance.loc07States.Q711Done == true)
        {
            ShowBung();
            RenameSlot();
        }

        if (ProfileManager.Instance.loc07States.Q711_2Done == true)
        {
            ShowSpoon();
            AddTransitionListener();
        }
    }

    public void AddTransitionListener()
    {
        // Each call adds another CursorTransitionChanger component and another click handler to
        // the slot.
        slot.AddComponent<CursorTransitionChanger>();

        slot.GetComponent<Button>().onClick.AddListener(() => {
            StartCoroutine(ChangeArea()); 
        });
    }

    IEnumerator ChangeArea()
    {
        Catapult();
        // The camera moves only after this half-second wait, so the Catapult animation starts in
        // the old view.
        yield return new WaitForSeconds(0.5f);
        Loc07Camera.Instance.ChangeLocation(2);
    }

    public void RenameSlot()
    {
        slot.name = "Q711_2_Catapult";
    }

    public void ShowBung()
    {
        bungAdded = true;
        anim.SetTrigger("ShowBung");
    }

    public void ShowSpoon()
    {
        spoonAdded = true;
        anim.SetTrigger("ShowSpoon");
    }

    public void Catapult()
    {
        anim.SetTrigger("Catapult");
    }

}
