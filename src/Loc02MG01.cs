/*
 * Drives a lock puzzle made of a central circle and four rotating buttons. Clicking a button turns
 * it right and the circle left; clicking a circle part turns the circle right and every button
 * left, and each move blocks input first. While the circle is idle, Loc02MG01Circle calls
 * BlockAll(false) every frame, which re-enables input and runs CheckMove. With the circle at its
 * target angle, each correctly turned button lights its part, and four lit parts win. Win opens
 * the lock and the house door and records game 1 as done.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG01 : MonoBehaviour
{
    public static Loc02MG01 Instance;

    [Header("MG 1")]
    public List<GameObject> buttons = new List<GameObject>();
    public Button closeButton;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc02_mg01_ambient");
        SoundManager.Instance.PlayAudioFile("loc02_mg01_click_on");

        // Closing hands removal of this game to Loc02MGManager.
        closeButton.onClick.AddListener(() => { Loc02MGManager.Instance.DestroyActiveMG(); });
    }

    public void CheckMove()
    {
        // Euler z is rounded to a whole degree in 0..359, so the circle must land on rightRotation; any
        // other angle hides all lit parts.
        if (Loc02MG01Circle.Instance.rightRotation == (int)(Loc02MG01Circle.Instance.transform.rotation.eulerAngles.z + 0.5f) % 360)
        {
            // Buttons are counted only at the right circle angle; a count below 4 leaves the parts
            // already lit by GetNumberOfRightStatuses showing.
            if (GetNumberOfRightStatuses() == 4)
            {
                Win();
            }
        }
        else
        {
            Loc02MG01Circle.Instance.HideAll();
        }
    }

    /// <summary>
    /// Called with false every frame the circle is idle, until the lock opens; each call runs the win
    /// check.
    /// </summary>
    public void BlockAll(bool value)
    {
        Loc02MG01Circle.Instance.BlockAll(value);
        // Buttons take the opposite of value, so true locks them while something animates.
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].GetComponent<Button>().interactable = !value;
        }
        CheckMove();
    }

    /// <summary>
    /// Counts buttons whose status is true and, as a side effect, lights the matching circle part.
    /// Index i maps to ShowPart(i): 0 is yellow, 1 purple, 2 blue and 3 red, so the buttons list
    /// must follow that colour order.
    /// </summary>
    int GetNumberOfRightStatuses()
    {
        int counter = 0;
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].GetComponent<Loc02MG01Button>().GetStatus())
            {
                Loc02MG01Circle.Instance.ShowPart(i);
                counter++;
            }
        }
        return counter;
    }

    public void RotateAllButtons()
    {
        // Locks input. The circle's Update unlocks it once the 90-degree turn that RotateRight has
        // already armed is finished.
        BlockAll(true);

        SoundManager.Instance.PlayAudioFile("loc02_mg01_rotate");

        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].GetComponent<Loc02MG01Button>().RotateButtonCircleToLeft();
        }
    }

    public void RotateMiddleCircleFromButton()
    {
        BlockAll(true);

        SoundManager.Instance.PlayAudioFile("loc02_mg01_rotate");

        // At the default speed of 5, the circle and the button each need 18 frames for 90 degrees,
        // so an idle circle also means the button's turn is finished.
        Loc02MG01Circle.Instance.RotateLeft();
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg01_win");

        GameManager.Instance.UpdateMGDoneCount();
        SkipMG.Instance.HideSkip(false);
        // OpenLock disables the circle component, which stops its per-frame BlockAll calls and so
        // keeps Win from running again.
        Loc02MG01Circle.Instance.OpenLock();
        Loc02HouseDoor.Instance.OpenDoor();
        Loc02MGManager.Instance.SetMGDoneStatus(1);
    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg01_win");

        // Skip follows the same steps as Win but raises the skip count instead of the done count.
        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(false);
        Loc02MG01Circle.Instance.OpenLock();
        Loc02HouseDoor.Instance.OpenDoor();
        Loc02MGManager.Instance.SetMGDoneStatus(1); 
    }
}
