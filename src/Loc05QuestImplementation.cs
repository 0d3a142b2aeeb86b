/*
 * Applies inventory items to location-five quests. ActionQuest picks a handler by quest ID, and
 * that handler acts only when the item is the one its quest accepts. A matching handler plays a
 * sound, changes scene objects through their singletons, may add follow-up journal quests, removes
 * the item and then calls DoneQuest. DoneQuest adds progress, marks the journal entry done,
 * updates the journal status of dependent quests and writes the done flag into the saved
 * location-five state. Some steps read those saved flags later, such as the lift that needs two
 * quests, so DoneQuest must run before such checks.
 */
using System.Collections;
using UnityEngine;

public class Loc05QuestImplementation : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to wake; other classes reach this quest logic through it.
    /// </summary>
    public static Loc05QuestImplementation Instance;


    private void Awake() {
        // Keeps the first instance; any later copy destroys its whole GameObject, not just this
        // component, so only one handler stays alive.
        if (Instance == null) {
            Instance = this;
        } else Destroy(gameObject);
    }

    /// <summary>
    /// Entry point for using an item on a quest target. Both strings are compared exactly and
    /// case-sensitively, so an unknown or null quest ID, or the wrong item for a known ID, only
    /// produces the two log lines and changes nothing.
    /// </summary>
    public void ActionQuest(string questID, string item) {
        Debug.Log("Quest ID : " + questID);
        Debug.Log("Quest Item : " + item);
        // These are separate ifs rather than else-ifs, but every ID string differs, so at most one
        // handler runs per call.
        if (questID == "Q501")
            ExecuteQ501(questID, item);
        if (questID == "Q502")
            ExecuteQ502(questID, item);
        if (questID == "Q503")
            ExecuteQ503(questID, item);
        if (questID == "Q504")
            ExecuteQ504(questID, item);
        if (questID == "Q505")
            ExecuteQ505(questID, item);
        if (questID == "Q505_2")
            ExecuteQ505_2(questID, item);
        if (questID == "Q506")
            ExecuteQ506(questID, item);
        if (questID == "Q507")
            ExecuteQ507(questID, item);
        if (questID == "Q508")
            ExecuteQ508(questID, item);
        if (questID == "Q509")
            ExecuteQ509(questID, item);
        if (questID == "Q510")
            ExecuteQ510(questID, item);
        if (questID == "Q511")
            ExecuteQ511(questID, item);
        if (questID == "Q512")
            ExecuteQ512(questID, item);
        if (questID == "Q513")
            ExecuteQ513(questID, item);
        if (questID == "Q514")
            ExecuteQ514(questID, item);
        if (questID == "Q515")
            ExecuteQ515(questID, item);
        if (questID == "Q516")
            ExecuteQ516(questID, item);
    }


    /// <summary>
    /// Order matters: the journal entry is marked done before dependent quests are updated, and the
    /// saved flag is set last, so code that runs after DoneQuest returns sees the quest as done.
    /// Each call adds progress once, whatever the ID.
    /// </summary>
    private void DoneQuest(string ID) {
        Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
        ProfileManager.Instance.AddPercents();
        Journal.Instance.SetQuestDoneByID(ID);
        UpdateQuestsStatus(ID);
        SaveDoneID(ID);
    }

    /// <summary>
    /// Maps a quest ID to its flag in the saved location-five state; an ID not listed sets nothing.
    /// ActivateLift reads the Q504 and Q506 flags set here.
    /// </summary>
    private void SaveDoneID(string ID) {
        if (ID == "Q501") ProfileManager.Instance.loc05States.Q501Done = true;
        if (ID == "Q502") ProfileManager.Instance.loc05States.Q502Done = true;
        if (ID == "Q503") ProfileManager.Instance.loc05States.Q503Done = true;
        if (ID == "Q504") ProfileManager.Instance.loc05States.Q504Done = true;
        if (ID == "Q505") ProfileManager.Instance.loc05States.Q505Done = true;
        if (ID == "Q505_2") ProfileManager.Instance.loc05States.Q505_2Done = true;
        if (ID == "Q506") ProfileManager.Instance.loc05States.Q506Done = true;
        if (ID == "Q507") ProfileManager.Instance.loc05States.Q507Done = true;
        if (ID == "Q508") ProfileManager.Instance.loc05States.Q508Done = true;
        if (ID == "Q509") ProfileManager.Instance.loc05States.Q509Done = true;
        if (ID == "Q510") ProfileManager.Instance.loc05States.Q510Done = true;
        if (ID == "Q511") ProfileManager.Instance.loc05States.Q511Done = true;
        if (ID == "Q512") ProfileManager.Instance.loc05States.Q512Done = true;
        if (ID == "Q513") ProfileManager.Instance.loc05States.Q513Done = true;
        if (ID == "Q514") ProfileManager.Instance.loc05States.Q514Done = true;
        if (ID == "Q515") ProfileManager.Instance.loc05States.Q515Done = true;
        if (ID == "Q516") ProfileManager.Instance.loc05States.Q516Done = true;
    }

    /// <summary>
    /// Calls SetQuestInvStatus on the quests that follow a finished one; for example, finishing
    /// Q501 updates Q505 and Q508. IDs with no entry change nothing. It is public, so it can also
    /// be called without finishing a quest.
    /// </summary>
    public void UpdateQuestsStatus(string ID) {
        if (ID == "Q501") {
            Journal.Instance.SetQuestInvStatus("Q505");
            Journal.Instance.SetQuestInvStatus("Q508");
        }

        if (ID == "Q505") Journal.Instance.SetQuestInvStatus("Q505_2");
        if (ID == "Q505_2") Journal.Instance.SetQuestInvStatus("Q506");

        if (ID == "Q509") Journal.Instance.SetQuestInvStatus("Q504");
        if (ID == "Q510") Journal.Instance.SetQuestInvStatus("Q511");
        if (ID == "Q514") Journal.Instance.SetQuestInvStatus("Q513");
    }


    /// <summary>
    /// Needs ci_5_key; besides recording the quest, it adds Q504 and Q508, switches the camera with
    /// ChangeLocation(2) and enables the area A door.
    /// </summary>
    private void ExecuteQ501(string questID, string item) {
        if (item == "ci_5_key") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_key");
            Journal.Instance.AddNewQuestByID("Q504");
            Journal.Instance.AddNewQuestByID("Q508");
            Loc05Camera.Instance.ChangeLocation(2);
            Loc05AreaADoor.Instance.EnableDoor();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Adds Q503, which in turn needs ci_gem to show the gems and the sphinx minigame pointer.
    /// </summary>
    private void ExecuteQ502(string questID, string item) {
        if (item == "ci_worm") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_worm");
            Loc05Picture.Instance.GoUp();
            Loc05Picture.Instance.ShowWorm();
            Journal.Instance.AddNewQuestByID("Q503");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ503(string questID, string item) {
        if (item == "ci_gem") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_gem");
            Loc05Sphinx.Instance.ShowGems();
            Loc05Sphinx.Instance.ShowMGPointer(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Q504 and Q506 both end in ActivateLift, so the lift opens after whichever of the two
    /// finishes second.
    /// </summary>
    private void ExecuteQ504(string questID, string item) {
        if (item == "ci_block") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_block");
            Loc05Lift.Instance.ShowBlock(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
            // ActivateLift must follow DoneQuest because it reads Q504Done, which SaveDoneID sets
            // only at the end of DoneQuest.
            ActivateLift();
        }
    }

    private void ExecuteQ505(string questID, string item) {
        if (item == "ci_seven") {
            SoundManager.Instance.PlayAudioFile("loc05_add_seven");
            Loc05Bandit.Instance.PlaceSevens(true);
            Loc05Bandit.Instance.RenameSlot();
            Journal.Instance.AddNewQuestByID("Q505_2");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Second step after Q505. Q505 places the sevens, renames the slot and adds Q505_2; this
    /// handler then needs ci_5_lever to finish it, unlock ACH_15 and open Q506.
    /// </summary>
    private void ExecuteQ505_2(string questID, string item) {
        if (item == "ci_5_lever") {
            SoundManager.Instance.PlayAudioFile("loc05_add_lever");
            Loc05Bandit.Instance.PlaceLever(true);
            Loc05Bandit.Instance.ShowLever(true);
            Loc05Bandit.Instance.DeleteSlot();
            Loc05Bandit.Instance.EnableSeven();
            Loc05Bandit.Instance.LowerLever();
            AchievementManager.Instance.UnlockAchievement("ACH_15");
            Journal.Instance.AddNewQuestByID("Q506");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// ActivateLift comes after DoneQuest here too, so Q506Done is already saved when the lift
    /// checks it.
    /// </summary>
    private void ExecuteQ506(string questID, string item) {
        if (item == "ci_5_card") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_card");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
            ActivateLift();
        }
    }

    /// <summary>
    /// Runs only when both Q504 and Q506 are saved as done. Example: Q504 finishes first while
    /// Q506Done is false, so nothing happens; later Q506 finishes, both flags are true, and the
    /// buttons, the transition to area C and Q514 appear before the lift moves.
    /// </summary>
    private void ActivateLift() {
        if (ProfileManager.Instance.loc05States.Q504Done && ProfileManager.Instance.loc05States.Q506Done) {
            Loc05Lift.Instance.ShowGreenButton(true);
            Loc05Lift.Instance.ShowRedButton(true);
            Loc05Lift.Instance.CreateTransitionToC();
            // Q514 gets both calls here, while the other follow-ups receive SetQuestInvStatus only
            // through UpdateQuestsStatus.
            Journal.Instance.AddNewQuestByID("Q514");
            Journal.Instance.SetQuestInvStatus("Q514");
            Loc05Lift.Instance.ToArea();
        }
    }

    private void ExecuteQ507(string questID, string item) {
        if (item == "ci_magic_ball") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_magic_ball");
            Loc05FortuneTeller.Instance.DestroyQ507Slot();
            Loc05FortuneTeller.Instance.HideSmoke(true);
            Journal.Instance.AddNewQuestByID("Q509");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ508(string questID, string item) {
        if (item == "ci_toy_hand") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_toy_hand");
            Loc05Toy.Instance.DeleteSlot();
            Loc05Toy.Instance.ShowHand(true);
            Loc05Toy.Instance.ShowMGPointer(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ509(string questID, string item) {
        if (item == "ci_5_coin") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_coin");
            Loc05FortuneTeller.Instance.DestroyQ509Slot();
            Loc05FortuneTeller.Instance.HideBlock();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Q510 takes an mg_ item rather than a ci_ one and only removes it and records the quest;
    /// finishing it makes UpdateQuestsStatus update Q511.
    /// </summary>
    private void ExecuteQ510(string questID, string item) {
        if (item == "mg_5_lever") {
            Debug.Log("Remove : " + item);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Final quest of the location. It hides both cursors, unlocks ACH_16, shows the heart, points
    /// the camera at the robot girl and starts the level change.
    /// </summary>
    private void ExecuteQ511(string questID, string item) {
        if (item == "ci_heart") {
            Debug.Log("Remove : " + item);
            CursorManager.Instance.HideCursor(true);
            GamepadCursor.Instance.HideGamepadCursor(true, true);
            SoundManager.Instance.PlayAudioFile("loc05_add_heart");
            AchievementManager.Instance.UnlockAchievement("ACH_16");
            Loc05RobotGirl.Instance.ShowHeart();
            Loc05Camera.Instance.TargetRobotGirl();
            Loc05Camera.Instance.ShowCinemaFX();
            // StartCoroutine runs WaitThenLoadNext only up to its first wait, so the item removal
            // and DoneQuest below complete long before the next level loads.
            StartCoroutine(WaitThenLoadNext());
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Waits 4 seconds, adds the fade panel, waits 1 more second and then loads the next level, 5
    /// seconds in all. The coroutine belongs to this component, so destroying or deactivating its
    /// GameObject before then stops the load.
    /// </summary>
    private IEnumerator WaitThenLoadNext() {
        yield return new WaitForSeconds(4f);
        LoadFadingFX();
        yield return new WaitForSeconds(1f);
        GameManager.Instance.LoadNextLevel();
    }

    /// <summary>
    /// Loads the FX/FadingInPanel prefab and parents it to the object tagged Canvas, keeping its
    /// world position; the scene needs such an object, because a null from FindGameObjectWithTag
    /// would throw here.
    /// </summary>
    private void LoadFadingFX() {
        (Instantiate(Resources.Load("FX/FadingInPanel")) as GameObject).transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);
    }

    /// <summary>
    /// Shows the hand, renames the robot and opens Q513, which then needs ci_tiny_dancer.
    /// </summary>
    private void ExecuteQ512(string questID, string item) {
        if (item == "ci_robot_hand") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_robot_hand");
            Loc05RobotMan.Instance.ShowHand(true);
            Loc05RobotMan.Instance.RenameRobot();
            Journal.Instance.AddNewQuestByID("Q513");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ513(string questID, string item) {
        if (item == "ci_tiny_dancer") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_tiny_dancer");
            Loc05RobotMan.Instance.ShowTinyDancer(true);
            // Q513, Q515 and Q516 each report a different step name to StepDone: TinyDancer, Bug
            // and Lamps.
            Loc05EnergyContainers.Instance.StepDone("TinyDancer");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Q514 is opened by ActivateLift. ci_note enables the tiny dancer pointer and listener and
    /// shows the notes, and finishing it updates Q513.
    /// </summary>
    private void ExecuteQ514(string questID, string item) {
        if (item == "ci_note") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_note");
            Loc05TinyDancer.Instance.ShowMGPointer(true);
            Loc05TinyDancer.Instance.AddListener();
            Loc05Notes.Instance.ShowNotes(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Needs ci_5_rope; it reports the Bug step and then shows the bug.
    /// </summary>
    private void ExecuteQ515(string questID, string item) {
        if (item == "ci_5_rope") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_rope");
            Loc05EnergyContainers.Instance.StepDone("Bug");
            Loc05Bug.Instance.ShowBug();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Needs ci_5_lamp; the lamps are shown before their step is reported.
    /// </summary>
    private void ExecuteQ516(string questID, string item) {
        if (item == "ci_5_lamp") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc05_add_lamp");
            Loc05Lamps.Instance.ShowLamps(true);
            Loc05EnergyContainers.Instance.StepDone("Lamps");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
}
