/*
 * Runs the capsule. Adding plastic or glue each lights the lamps, ShowMG opens MG 3 once Q315Done
 * is saved, and StartTest plays the test with the costume. Start rebuilds the state from save
 * flags for plastic (Q306Done), glue (Q315Done) and MG 3 (mg03Done). With MG 3 done, the lights
 * switch, the door object is removed and the doors open unless Q308Done is saved. Without it, the
 * pointer shows and the door's Slot is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03Capsule : MonoBehaviour
{

    public static Loc03Capsule Instance;
    public Animator anim;
    public GameObject mgPointer;
    public GameObject lightsBlue;
    public GameObject lightsYellow;
    public GameObject capsuleDoor;
    public GameObject wheel;
    public Image doorRight;
    public Image doorLeft;

    //bool
    public bool glue;
    public bool plastic;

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

    private void Start()
    {
        if (ProfileManager.Instance.loc03States.Q306Done)
        {
            plastic = true;
            AddPlastic();
        }
        if (ProfileManager.Instance.loc03States.Q315Done)
        {
            glue = true;
            if (ProfileManager.Instance.loc03States.mg03Done)
            {
                HideMGPointer(true);
                ChangeDoorLightsStatus(true);
                Destroy(capsuleDoor);
                // Once Q308Done is saved, the OpenDoors bool is left at its default rather than
                // set.
                if(!ProfileManager.Instance.loc03States.Q308Done) {
                    OpenCapsuleDoors(true);
                }
            }
            else
            {
                HideMGPointer(false);
                AddMGMouseListener();
            }
        }

    }

    public void AddMGMouseListener()
    {
        Destroy(capsuleDoor.GetComponent<Slot>());
    }

    public void AddPlastic()
    {
        anim.SetTrigger("ActiveLamps");
        capsuleDoor.name = "Q315_CapsuleDoor";
        plastic = true;
    }

    public void AddGlue()
    {
        anim.SetTrigger("ActiveLamps");
        glue = true;
    }

    public void ShowMG()
    {
        if (ProfileManager.Instance.loc03States.Q315Done)
        {
            Loc03MGManager.Instance.LoadMG(3);
        }
    }

    public void HideMGPointer(bool value)
    {
        // The argument is inverted: true hides the pointer and false shows it.
        mgPointer.SetActive(!value);
    }

    public void ChangeDoorLightsStatus(bool status)
    {
        // True shows the yellow lights and hides the blue, and false does the reverse, so only one
        // set is active.
        lightsYellow.SetActive(status);
        lightsBlue.SetActive(!status);
    }

    public void StartTest() {
        // ShowCostumeD runs before the trigger, so the D costume is already active when the test
        // animation starts.
        L3Costume.Instance.ShowCostumeD();
        anim.SetTrigger("Test");
    }

    public void MoveCostumeDown() {
        L3Costume.Instance.MoveCostumeDown();
    }

    public void OpenCapsuleDoors (bool status) {
        anim.SetBool("OpenDoors", status);
    }

    public void PlayCloseDoorAudio () {
        SoundManager.Instance.PlayAudioFile("loc03_close_capsule_door");
    }

    public void PlayTestProcessAudio () {
        SoundManager.Instance.PlayAudioFile("loc03_capsule_test_process");
    }

    public void ShowWheel (bool value) {
        wheel.SetActive(value);
    }
}
