/*
 * Controls the lock puzzle's central circle. Clicking any of its four coloured parts turns the
 * circle right by a quarter turn and turns every button left; RotateLeft is the opposite move,
 * used when a button is clicked. ShowPart and HideAll set Animator bools that light or clear one
 * part per colour, and OpenLock plays the open animation and disables the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG01Circle : MonoBehaviour
{
    public static Loc02MG01Circle Instance;

    public GameObject yellowPart;
    public GameObject redPart;
    public GameObject bluePart;
    public GameObject purplePart;

    int rotationDirection;
    int positiveRotationSpeed = 5, negativeRotationSpeed;

    Animator anim;

    public int rightRotation;
    int targetRotation, rotationSpeed;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    void Start()
    {
        negativeRotationSpeed = -positiveRotationSpeed;
        anim = GetComponent<Animator>();
        yellowPart.GetComponent<Button>().onClick.AddListener(() => { RotateRight();});
        purplePart.GetComponent<Button>().onClick.AddListener(() => {  RotateRight();});
        bluePart.GetComponent<Button>().onClick.AddListener(() => { RotateRight(); });
        redPart.GetComponent<Button>().onClick.AddListener(() => { RotateRight(); });
    }

    public void RotateLeft()
    {
        targetRotation = 90;
        rotationSpeed = negativeRotationSpeed;
    }

    public void RotateRight()
    {
        // targetRotation is set before RotateAllButtons runs, so the BlockAll(true) inside that
        // call locks input for a turn that is already armed.
        targetRotation = 90;
        rotationSpeed = positiveRotationSpeed;
        Loc02MG01.Instance.RotateAllButtons();
    }

    /// <summary>
    /// While idle it re-enables input every frame and so triggers the win check via BlockAll, until
    /// the lock opens.
    /// </summary>
    void Update()
    {
        if(targetRotation != 0)
        {
            transform.Rotate(0, 0, rotationSpeed);
            // 90 in steps of 5 gives 18 frames. The decrement always uses the positive speed, so
            // the count reaches exactly 0 in either direction.
            targetRotation -= positiveRotationSpeed;
        }
        else
        {
            Loc02MG01.Instance.BlockAll(false);
        }
    }

    public void BlockAll(bool value)
    {
        yellowPart.GetComponent<Button>().interactable = !value;
        purplePart.GetComponent<Button>().interactable = !value;
        bluePart.GetComponent<Button>().interactable = !value;
        redPart.GetComponent<Button>().interactable = !value;
    }

    public void ShowPart(int number)
    {
        // Numbers outside 0..3 change nothing.
        if (number == 0)
        {
            anim.SetBool("ShowYellow", true);
        }
        else if (number == 1)
        {
            anim.SetBool("ShowPurple", true);
        }
        else if(number == 2)
        {
            anim.SetBool("ShowBlue", true);
        }
        else if(number == 3)
        {
            anim.SetBool("ShowRed", true);
        }
    }

    public void OpenLock()
    {
        anim.SetBool("Open Lock", true);
        // With the component disabled, Update stops, and with it the idle BlockAll(false) and the
        // win check.
        enabled = false;
    }

    public void HideAll()
    {
        // Clears all four lights at once; CheckMove calls this whenever the circle is off its
        // target angle.
        anim.SetBool("ShowYellow", false);
        anim.SetBool("ShowPurple", false);
        anim.SetBool("ShowBlue", false);
        anim.SetBool("ShowRed", false);
    }
}
