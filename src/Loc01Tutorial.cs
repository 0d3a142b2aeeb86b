/*
 * Singleton that walks the player through the location 01 tutorial by showing and destroying guide
 * objects. The guides are a pointer to the stick, a wheel to the pointer item, a hint button or
 * Y-button hint, a wheel to the nail, and a pointer to the closet door. Outside callers trigger
 * each step except the stick click, which Start wires itself. If the saved tutorial flag is
 * already set, Start skips everything and removes the object. SelfDestroy ends the tutorial by
 * setting that flag, unlocking an achievement and saving the profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Tutorial : MonoBehaviour
{
	public static Loc01Tutorial Instance;

    public GameObject stick;
    public GameObject nail;
    public GameObject pointer;
    public GameObject closetDoor;

    [Space(10)]
    public GameObject tutorialStuff;

    public GameObject pointerToCloset;
    public GameObject pointerToStick;
    public GameObject wheelToStick;
    public GameObject wheelToNail;
    public GameObject wheelToPointer;

    /// <summary>
    /// Stays true until SelfDestroy runs; while it is true, Update keeps wheelToStick in step with
    /// the drag state.
    /// </summary>
    bool active = true;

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

    // Start is called before the first frame update
    void Start()
    {
        if (ProfileManager.Instance.loc01States.tutorial == false)
        {
            // The stick click is only wired while the tutorial is unfinished, and pointerToStick is
            // gone after the first, so it advances the tutorial to the pointer step just once per
            // scene load.
            stick.GetComponent<Button>().onClick.AddListener(delegate { if (pointerToStick != null) TargetPointerArrow(); });

            pointerToStick.SetActive(true);
        }
        else
        {
            // SelfDestroy still runs for a finished tutorial, so the achievement, hint button and
            // save are applied again before the object is destroyed.
            SelfDestroy();
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (active == true)
        {
            // Reads the static DragHandler.itemBeingDragged each frame, so the wheel shows only
            // while some item is held.
            if (DragHandler.itemBeingDragged != null)
            {
                wheelToStick.SetActive(true);
            }
            else
            {
                wheelToStick.SetActive(false);
            }
        }
    }

    public void TakeNail()
    {
        Debug.Log("Take Nail");

        // The wheel is destroyed rather than hidden, so this step cannot show it again. The hint
        // arrow is then turned off and the inventory tutorial arrow is loaded.
        Destroy(wheelToNail);

        HintManager.Instance.CreateHintArrow(false);
        InventoryListManager.Instance.LoadTutorialArrow();
    }

    public void TakePointerArrow()
    {
        Debug.Log("Take Pointer");

        Destroy(wheelToPointer);
        InventoryListManager.Instance.LoadTutorialArrow();
    }

    /// <summary>
    /// Shows the hint button, then adds an arrow to it when no gamepad is present, or the Y-button
    /// hint when one is.
    /// </summary>
    public void CreateHintWheel()
    {
        HintManager.Instance.ActivateHintButton(true);

        if (!GamepadManager.Instance.gamepadExist)
        {
            HintManager.Instance.CreateHintArrow(true);
        }
        else
        {
            HintManager.Instance.CreateHintTutorialYButton(true);
        }
    }

    public void TargetNail()
    {
        // Both hint kinds are cleared, since CreateHintWheel may have shown either one.
        HintManager.Instance.CreateHintArrow(false);
        HintManager.Instance.CreateHintTutorialYButton(false);

        wheelToNail.SetActive(true);
        // The nail becomes collectable only at this step, when its CollectableItem is enabled.
        nail.GetComponent<CollectableItem>().enabled = true;
    }

    void TargetPointerArrow()
    {
        Destroy(pointerToStick);

        wheelToPointer.SetActive(true);
        // Enabling the pointer's CollectableItem here is what makes the pointer item collectable
        // after the stick click.
        pointer.GetComponent<CollectableItem>().enabled = true;
    }

    public void SelfDestroy()
    {
        Debug.Log("TUTORIAL DONE");
        AchievementManager.Instance.UnlockAchievement("ACH_01");
        ProfileManager.Instance.loc01States.tutorial = true;
        HintManager.Instance.ActivateHintButton(true);
        active = false;
        Destroy(tutorialStuff);
        SaveManager.Instance.Save();
        // After the full save, a "saved" marker string is also written to the profile.
        ProfileManager.Instance.SaveString("saved", "saved");
    }

    public void PointToClosetDoor()
    {
        pointerToCloset.SetActive(true);
        InventoryListManager.Instance.DestroyTutorialArrow();
    }
}
