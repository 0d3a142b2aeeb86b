/*
 * Applies inventory items to location-six quests. ActionQuest routes by quest ID, and each handler
 * checks for the one item it accepts. A match updates scene objects, may add journal quests,
 * removes the item and calls DoneQuest. DoneQuest adds progress, marks the journal entry done,
 * updates the status of follow-up quests and saves the done flag in the location-six state. Items
 * whose names start with mg_ only remove the item and record the quest, though Q614 and Q615 also
 * play a sound and call the Loc06Stuff check afterwards.
 */
using UnityEngine;

public class Loc06QuestImplementation : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to wake and used by other classes to reach these handlers.
    /// </summary>
    public static Loc06QuestImplementation Instance;

    private void Awake() {
        // The first instance stays; a later duplicate destroys its entire GameObject.
        if (Instance == null) {
            Instance = this;
        } else Destroy(gameObject);
    }

    /// <summary>
    /// IDs and items are compared exactly. An ID with no branch, a null ID or a mismatched item
    /// leaves everything unchanged apart from the two log lines.
    /// </summary>
    public void ActionQuest(string questID, string item) {
        
        Debug.Log("Quest ID : " + questID);
        Debug.Log("Quest Item : " + item);
        if (questID == "Q601")
            ExecuteQ601(questID, item);
        if (questID == "Q602")
            ExecuteQ602(questID, item);
        if (questID == "Q603")
            ExecuteQ603(questID, item);
        if (questID == "Q604")
            ExecuteQ604(questID, item);
        if (questID == "Q605")
            ExecuteQ605(questID, item);
        if (questID == "Q606")
            ExecuteQ606(questID, item);
        if (questID == "Q607")
            ExecuteQ607(questID, item);
        if (questID == "Q608")
            ExecuteQ608(questID, item);
        if (questID == "Q609")
            ExecuteQ609(questID, item);
        if (questID == "Q609_2")
            ExecuteQ609_2(questID, item);
        if (questID == "Q610")
            ExecuteQ610(questID, item);
        if (questID == "Q611")
            ExecuteQ611(questID, item);
        if (questID == "Q613")
            ExecuteQ613(questID, item);
        if (questID == "Q614")
            ExecuteQ614(questID, item);
        if (questID == "Q615")
            ExecuteQ615(questID, item);
        if (questID == "Q617")
            ExecuteQ617(questID, item);
    }

    /// <summary>
    /// The journal is marked done before follow-ups are updated, and the saved flag is written
    /// last, so anything called after DoneQuest returns sees this quest as finished.
    /// </summary>
    private void DoneQuest(string ID) {
        Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
        ProfileManager.Instance.AddPercents();
        Journal.Instance.SetQuestDoneByID(ID);
        UpdateQuestsStatus(ID);
        SaveDoneID(ID);
    }

    /// <summary>
    /// Copies the finished ID into its flag in the saved location-six state; any other ID sets
    /// nothing.
    /// </summary>
    private void SaveDoneID(string ID) {
        if (ID == "Q601") ProfileManager.Instance.loc06States.Q601Done = true;
        if (ID == "Q602") ProfileManager.Instance.loc06States.Q602Done = true;
        if (ID == "Q603") ProfileManager.Instance.loc06States.Q603Done = true;
        if (ID == "Q604") ProfileManager.Instance.loc06States.Q604Done = true;
        if (ID == "Q605") ProfileManager.Instance.loc06States.Q605Done = true;
        if (ID == "Q606") ProfileManager.Instance.loc06States.Q606Done = true;
        if (ID == "Q607") ProfileManager.Instance.loc06States.Q607Done = true;
        if (ID == "Q608") ProfileManager.Instance.loc06States.Q608Done = true;
        if (ID == "Q609") ProfileManager.Instance.loc06States.Q609Done = true;
        if (ID == "Q609_2") ProfileManager.Instance.loc06States.Q609_2Done = true;
        if (ID == "Q610") ProfileManager.Instance.loc06States.Q610Done = true;
        if (ID == "Q611") ProfileManager.Instance.loc06States.Q611Done = true;
        if (ID == "Q612") ProfileManager.Instance.loc06States.Q612Done = true;
        if (ID == "Q613") ProfileManager.Instance.loc06States.Q613Done = true;
        if (ID == "Q614") ProfileManager.Instance.loc06States.Q614Done = true;
        if (ID == "Q615") ProfileManager.Instance.loc06States.Q615Done = true;
        if (ID == "Q616") ProfileManager.Instance.loc06States.Q616Done = true;
        if (ID == "Q617") ProfileManager.Instance.loc06States.Q617Done = true;
    }

    /// <summary>
    /// Follow-up chains: Q604 updates Q602, Q602 updates Q603, and Q603 updates Q606 and Q617; Q611
    /// leads to Q610, then Q608, Q612 and Q613, and Q613 updates itself, Q614 and Q615; Q607
    /// updates Q609, and Q609 updates Q609_2. Any other ID changes nothing.
    /// </summary>
    public void UpdateQuestsStatus(string ID) {
        if (ID == "Q604") Journal.Instance.SetQuestInvStatus("Q602");
        if (ID == "Q602") Journal.Instance.SetQuestInvStatus("Q603");
        if (ID == "Q603") {
            Journal.Instance.SetQuestInvStatus("Q606");
            Journal.Instance.SetQuestInvStatus("Q617");
        }

        if (ID == "Q607") Journal.Instance.SetQuestInvStatus("Q609");
        if (ID == "Q608") Journal.Instance.SetQuestInvStatus("Q612");
        if (ID == "Q609") Journal.Instance.SetQuestInvStatus("Q609_2");
        if (ID == "Q610") Journal.Instance.SetQuestInvStatus("Q608");
        if (ID == "Q612") Journal.Instance.SetQuestInvStatus("Q613");
        if (ID == "Q611") Journal.Instance.SetQuestInvStatus("Q610");
        if (ID == "Q613") {
            Journal.Instance.SetQuestInvStatus("Q613");
            Journal.Instance.SetQuestInvStatus("Q614");
            Journal.Instance.SetQuestInvStatus("Q615");
        }
    }

    /// <summary>
    /// Q601 accepts only mg_door_locked and, unlike the other handlers here, plays no sound and
    /// touches no scene object.
    /// </summary>
    private void ExecuteQ601(string questID, string item) {
        if (item == "mg_door_locked") {
            Debug.Log("Remove : " + item);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Adds the roll to the safe and opens Q603, which then needs ci_6_number to open the safe and
    /// unlock ACH_18.
    /// </summary>
    private void ExecuteQ602(string questID, string item) {
        if (item == "ci_roll") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_roll");
            Loc06Safe.Instance.AddRoll();
            Journal.Instance.AddNewQuestByID("Q603");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ603(string questID, string item) {
        if (item == "ci_6_number") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_number");
            Loc06Safe.Instance.OpenSafe();
            AchievementManager.Instance.UnlockAchievement("ACH_18");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ604(string questID, string item) {
        if (item == "ci_6_prop") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_prop");
            Loc06Vase.Instance.AddProp();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ605(string questID, string item) {
        if (item == "ci_6_mounting_tool") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_mounting_tool");
            Loc06BDoor.Instance.DestroyPlanks();
            Journal.Instance.AddNewQuestByID("Q607");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Q606 enables two minigame entry points at once, with a pointer and listener for both the
    /// river and the table.
    /// </summary>
    private void ExecuteQ606(string questID, string item) {
        if (item == "ci_filter") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_filter");
            Loc06River.Instance.ShowFilter(true);
            Loc06River.Instance.AddMGLoaderListener();
            Loc06River.Instance.ShowMGPointer(true);
            Loc06Table.Instance.ShowMgPointer(true);
            Loc06Table.Instance.AddListener();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Removes the lock, adds the door transition, unlocks ACH_21, opens Q608 and switches the
    /// camera with ChangeLocation(4).
    /// </summary>
    private void ExecuteQ607(string questID, string item) {
        if (item == "ci_6_key") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_key");
            Loc06BDoor.Instance.DestroyLock();
            Loc06BDoor.Instance.AddTransition();
            AchievementManager.Instance.UnlockAchievement("ACH_21");
            Journal.Instance.AddNewQuestByID("Q608");
            Loc06Camera.Instance.ChangeLocation(4);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Shows the flowers, hides the spiders, opens Q612 and unlocks ACH_17.
    /// </summary>
    private void ExecuteQ608(string questID, string item) {
        if (item == "ci_6_flowers") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_flowers");
            Loc06Spider.Instance.ShowFlowers(true);
            Loc06Spider.Instance.HideSpiders();
            Journal.Instance.AddNewQuestByID("Q612");
            AchievementManager.Instance.UnlockAchievement("ACH_17");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Q609 and Q609_2 share one flower slot. Q609 adds dirt and renames the slot for Q609_2;
    /// Q609_2 adds seeds, renames it again and opens Q610, which needs ci_6_water_bucket.
    /// </summary>
    private void ExecuteQ609(string questID, string item) {
        if (item == "ci_6_bag") {
            SoundManager.Instance.PlayAudioFile("loc06_add_bag");
            Loc06Flower.Instance.AddDirt();
            Loc06Flower.Instance.RenameSlotToQ609_2();
            Journal.Instance.AddNewQuestByID("Q609_2");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ609_2(string questID, string item) {
        if (item == "ci_6_seed") {
            SoundManager.Instance.PlayAudioFile("loc06_add_seed");
            Loc06Flower.Instance.AddSeeds();
            Loc06Flower.Instance.RenameSlotToFlowerCup();
            Journal.Instance.AddNewQuestByID("Q610");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ610(string questID, string item) {
        if (item == "ci_6_water_bucket") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_water_bucket");
            Loc06Flower.Instance.ShowFlowers(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Shows the valve, the valve water and the water bucket at the river.
    /// </summary>
    private void ExecuteQ611(string questID, string item) {
        if (item == "ci_6_valve") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_valve");
            Loc06River.Instance.ShowValve(true);
            Loc06River.Instance.ShowValveWater(true);
            Loc06River.Instance.ShowWaterBucket(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Hides the web and opens Q614 and Q615 together.
    /// </summary>
    private void ExecuteQ613(string questID, string item) {
        if (item == "ci_brum") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_brum");
            Loc06Webs.Instance.HideWeb();
            Journal.Instance.AddNewQuestByID("Q614");
            Journal.Instance.AddNewQuestByID("Q615");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ614(string questID, string item) {
        if (item == "mg_6_bag") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_move_bag");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
            // Check runs after DoneQuest, so anything it reads from the saved location-six state
            // already includes this quest; Q615 does the same, so the check after whichever
            // finishes second sees both recorded.
            Loc06Stuff.Instance.Check();
        }
    }

    private void ExecuteQ615(string questID, string item) {
        if (item == "mg_6_box") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_move_box");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
            Loc06Stuff.Instance.Check();
        }
    }

    /// <summary>
    /// Removes the book slot and shows its minigame loader.
    /// </summary>
    private void ExecuteQ617(string questID, string item) {
        if (item == "ci_6_card") {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc06_add_card");
            Loc06Books.Instance.DestroySlot();
            Loc06Books.Instance.ShowMGLoader(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
}
