/*
 * Handles the spider that gives quest Q214 and drops a machine part. GiveQuest adds the quest
 * once, unlocks an achievement and moves the spider back. DropMachinePart shows the oil bottle,
 * reparents the part two levels up and shows its pointer. Start restores one of three save states:
 * quest done, quest taken, or neither.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Spider : MonoBehaviour {

    public static Loc02Spider Instance;
    public Animator anim;
    public Button torso;
    public GameObject machinePart;
    public GameObject slot;
    public GameObject oilBottle;
    public GameObject machinePartPointer;

    private bool questTaken;

    private void Awake() {
        if(Instance == null) {
            Instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    private void Start () {

        if(ProfileManager.Instance.loc02States.Q214Done) {

            // A separate save key records whether the part was already picked up. If so, the part
            // and the torso are removed; if not, the part is moved to the parent and left idling
            // with its pointer.
            if(ProfileManager.Instance.HasKey("Q214PartTaken")) {
                Destroy(machinePart);
                // torso is a Button, so Destroy removes only that component and leaves its
                // GameObject.
                Destroy(torso);
            }

            else {
                // Passing true keeps the part at the same world position after it leaves the
                // spider's hierarchy.
                machinePart.transform.SetParent(transform.parent, true);
                machinePart.GetComponent<Animator>().SetBool("Idle2", true);
                machinePartPointer.SetActive(true);
            }

            Destroy(oilBottle.gameObject);
              
        }
        else if(Journal.Instance.GetQuestTakenStatusByID("Q214")) {
            // Setting questTaken stops GiveQuest from adding the quest or the achievement a second
            // time after a reload.
            questTaken = true;
            anim.SetTrigger("MoveBack");
            Destroy(torso);

            if(ProfileManager.Instance.loc02States.Q209Done) {
                ActivateSlot(true);
            }

        }
       
    }

    public void MoveBack () {
        anim.SetTrigger("MoveBack");
        Destroy(torso);
    }

    public void GiveQuest () {
        if(!questTaken) {
            questTaken = true;
            AchievementManager.Instance.UnlockAchievement("ACH_07");
            Journal.Instance.AddNewQuestByID("Q214");
            MoveBack();
        }
    }

    public void DropMachinePart () {
        oilBottle.SetActive(true);
        anim.SetBool("DropPart", true);
        // Moving the part to the grandparent at sibling index 1 takes it out of the spider's
        // hierarchy and places it second among that parent's children.
        machinePart.transform.SetParent(transform.parent.transform.parent, true);
        machinePart.transform.SetSiblingIndex(1);
        machinePart.GetComponent<Animator>().SetTrigger("Appear");
        machinePartPointer.SetActive(true);
    }

    public void ActivateSlot (bool value) {
        slot.SetActive(value);
    }

   
}
