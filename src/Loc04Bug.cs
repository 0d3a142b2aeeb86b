/*
 * Runs the bug that hands over a machine part and ends the fourth location. GivePart shows the
 * part, removes its slot and plays the give animation, then moves the part out of the bug after
 * 1.5 seconds. Once the inventory accepts the part, BackToIdle hides the cursors, unlocks an
 * achievement, moves the camera and starts the control panel's delayed level load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc04Bug : MonoBehaviour
{
    #region Variables
    public static Loc04Bug Instance;

    Animator anim;

    public GameObject slot, item;
    #endregion

    #region Methods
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
        // Registers quest Q412 on every scene start; a saved Q412 replays the hand-over.
        Journal.Instance.AddNewQuestByID("Q412");

        if (ProfileManager.Instance.loc04States.Q412Done)
        {
            GivePart();
        }
    }

    /// <summary>
    /// The Animator is fetched here because OnEnable runs before Start and sets the Appear trigger
    /// at once.
    /// </summary>
    void OnEnable()
    {
        anim = GetComponent<Animator>();
        anim.SetTrigger("Appear");
    }

    public void Scale()
    {
        anim.SetTrigger("Scale");
    }

    public void GivePart()
    {
        item.SetActive(true);
        Destroy(slot);
        anim.SetBool("GivePart", true);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);

        // The part keeps its x and y and is set to z = -15 under the bug's parent.
        item.transform.SetParent(gameObject.transform.parent);
        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -15.0f);
    }

    public void BackToIdle()
    {
        if (Inventory.Instance.TakeCollectable(item.name))
        {
            Destroy(item);
            anim.SetBool("GivePart", false);

            CursorManager.Instance.HideCursor(true);
            GamepadCursor.Instance.HideGamepadCursor(true, true);
            AchievementManager.Instance.UnlockAchievement("ACH_14");
            Loc04HiddenPanelsManager.Instance.HideTargetPanel();
            Loc04Camera.Instance.ChangeLocation(4);
            Loc04ControlPanel.Instance.PressButton();
        }
    }
    #endregion
}
