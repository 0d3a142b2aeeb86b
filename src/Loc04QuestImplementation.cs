/*
 * Applies an item used on one of the quests Q401 to Q419, including the split steps Q402_2, Q403_2
 * and Q415_2. ActionQuest sends the quest ID to its ExecuteQ4xx handler, which checks the item,
 * plays a sound, changes scene objects through their static Instance singletons, removes the item
 * and calls DoneQuest. DoneQuest adds profile percentage, marks the quest done in Journal, runs
 * UpdateQuestsStatus and stores the flag in ProfileManager.loc04States. Besides mapping the
 * finished ID to follow-ups, UpdateQuestsStatus reads Journal's done state for Q407, Q415, Q417
 * and Q418, so what it unlocks depends on which quests are already done. Q404 and Q416 each need
 * two items and complete on the call that finds both placed.
 */
using UnityEngine;

public class Loc04QuestImplementation : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance whose Awake runs; later copies destroy themselves and leave it
    /// pointing at the first.
    /// </summary>
    public static Loc04QuestImplementation Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Destroys the duplicate's whole GameObject, not just this component.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Q420 has no handler here, so requests for it do nothing, though SaveDoneID can still store
    /// it.
    /// </summary>
    public void ActionQuest(string questID, string item)
    {
        // Both lines log for every call, matched or not.
        Debug.Log("Quest Name : " + questID);
        Debug.Log("Quest Item : " + item);

        // Separate ifs over distinct literals, so at most one handler runs; an unmatched or null
        // ID runs none.
        if (questID == "Q401")
            ExecuteQ401(questID, item);
        if (questID == "Q402")
            ExecuteQ402(questID, item);
        if (questID == "Q402_2")
            ExecuteQ402_2(questID, item);
        if (questID == "Q403")
            ExecuteQ403(questID, item);
        if (questID == "Q403_2")
            ExecuteQ403_2(questID, item);
        if (questID == "Q404")
            ExecuteQ404(questID, item);
        if (questID == "Q405")
            ExecuteQ405(questID, item);
        if (questID == "Q406")
            ExecuteQ406(questID, item);
        if (questID == "Q407")
            ExecuteQ407(questID, item);
        if (questID == "Q408")
            ExecuteQ408(questID, item);
        if (questID == "Q409")
            ExecuteQ409(questID, item);
        if (questID == "Q410")
            ExecuteQ410(questID, item);
        if (questID == "Q411")
            ExecuteQ411(questID, item);
        if (questID == "Q412")
            ExecuteQ412(questID, item);
        if (questID == "Q413")
            ExecuteQ413(questID, item);
        if (questID == "Q414")
            ExecuteQ414(questID, item);
        if (questID == "Q415")
            ExecuteQ415(questID, item);
        if (questID == "Q415_2")
            ExecuteQ415_2(questID, item);
        if (questID == "Q416")
            ExecuteQ416(questID, item);
        if (questID == "Q417")
            ExecuteQ417(questID, item);
        if (questID == "Q418")
            ExecuteQ418(questID, item);
        if (questID == "Q419")
            ExecuteQ419(questID, item);
    }

    private void DoneQuest(string ID)
    {
        // UpdateQuestsStatus runs after SetQuestDoneByID, so its GetQuestDoneStatusByID checks are
        // made with this quest already passed to Journal as done. SaveDoneID comes last. Each call
        // adds percentage once, so a path must reach DoneQuest once per completion.
        Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
        ProfileManager.Instance.AddPercents();
        Journal.Instance.SetQuestDoneByID(ID);
        UpdateQuestsStatus(ID);
        SaveDoneID(ID);
    }

    /// <summary>
    /// Has a branch for Q420, which ActionQuest never dispatches. It only takes effect if DoneQuest
    /// receives that ID.
    /// </summary>
    private void SaveDoneID(string ID)
    {
        // An else-if chain over the fixed IDs; an unmatched ID sets no flag and raises no error.
        if (ID == "Q401")
        {
            ProfileManager.Instance.loc04States.Q401Done = true;
        }
        else if (ID == "Q402")
        {
            ProfileManager.Instance.loc04States.Q402Done = true;
        }
        else if (ID == "Q402_2")
        {
            ProfileManager.Instance.loc04States.Q402_2Done = true;
        }
        else if (ID == "Q403")
        {
            ProfileManager.Instance.loc04States.Q403Done = true;
        }
        else if (ID == "Q403_2")
        {
            ProfileManager.Instance.loc04States.Q403_2Done = true;
        }
        else if (ID == "Q404")
        {
            ProfileManager.Instance.loc04States.Q404Done = true;
        }
        else if (ID == "Q405")
        {
            ProfileManager.Instance.loc04States.Q405Done = true;
        }
        else if (ID == "Q406")
        {
            ProfileManager.Instance.loc04States.Q406Done = true;
        }
        else if (ID == "Q407")
        {
            ProfileManager.Instance.loc04States.Q407Done = true;
        }
        else if (ID == "Q408")
        {
            ProfileManager.Instance.loc04States.Q408Done = true;
        }
        else if (ID == "Q409")
        {
            ProfileManager.Instance.loc04States.Q409Done = true;
        }
        else if (ID == "Q410")
        {
            ProfileManager.Instance.loc04States.Q410Done = true;
        }
        else if (ID == "Q411")
        {
            ProfileManager.Instance.loc04States.Q411Done = true;
        }
        else if (ID == "Q412")
        {
            ProfileManager.Instance.loc04States.Q412Done = true;
        }
        else if (ID == "Q413")
        {
            ProfileManager.Instance.loc04States.Q413Done = true;
        }
        else if (ID == "Q414")
        {
            ProfileManager.Instance.loc04States.Q414Done = true;
        }
        else if (ID == "Q415")
        {
            ProfileManager.Instance.loc04States.Q415Done = true;
        }
        else if (ID == "Q415_2")
        {
            ProfileManager.Instance.loc04States.Q415_2Done = true;
        }
        else if (ID == "Q416")
        {
            ProfileManager.Instance.loc04States.Q416Done = true;
        }
        else if (ID == "Q417")
        {
            ProfileManager.Instance.loc04States.Q417Done = true;
        }
        else if (ID == "Q418")
        {
            ProfileManager.Instance.loc04States.Q418Done = true;
        }
        else if (ID == "Q419")
        {
            ProfileManager.Instance.loc04States.Q419Done = true;
        }
        else if (ID == "Q420")
        {
            ProfileManager.Instance.loc04States.Q420Done = true;
        }
    }

    public void UpdateQuestsStatus(string ID)
    {
        // The ID-based links here are: Q401 to Q403, Q402 to Q402_2, Q402_2 to Q410, Q403 to
        // Q403_2, Q403_2 to Q402, Q405 to Q401 and Q408, Q406 to Q412, and Q408 to Q417. Q404,
        // Q409 to Q414, Q416 and Q419 have no ID branch and rely only on the done-state checks
        // further down. The method is public, so a direct call skips the done and save steps.
        if (ID == "Q401")
        {
            Journal.Instance.SetQuestInvStatus("Q403");
        }
        if (ID == "Q402")
        {
            Journal.Instance.SetQuestInvStatus("Q402_2");
        }
        if (ID == "Q402_2")
        {
            Journal.Instance.SetQuestInvStatus("Q410");
        }
        if (ID == "Q403")
        {
            Journal.Instance.SetQuestInvStatus("Q403_2");
        }
        if (ID == "Q403_2")
        {
            Journal.Instance.SetQuestInvStatus("Q402");
        }
        if (ID == "Q405")
        {
            Journal.Instance.SetQuestInvStatus("Q401");
            Journal.Instance.SetQuestInvStatus("Q408");
        }
        if (ID == "Q406")
        {
            Journal.Instance.SetQuestInvStatus("Q412");
        }
        if (ID == "Q408")
        {
            Journal.Instance.SetQuestInvStatus("Q417");
        }
        // Not tied to ID: runs on every completion. Q406 and Q415 get their status on the first
        // completion after both Q407 and Q418 are done, and again on each later completion.
        if (Journal.Instance.GetQuestDoneStatusByID("Q407") && Journal.Instance.GetQuestDoneStatusByID("Q418"))
        {
            Journal.Instance.SetQuestInvStatus("Q406");
            Journal.Instance.SetQuestInvStatus("Q415");
        }

        // Also checked on every call. Once Q417 is done, Q418's status is set on that completion
        // and repeated on every later one.
        if (Journal.Instance.GetQuestDoneStatusByID("Q417"))
        {
            Journal.Instance.SetQuestInvStatus("Q418");
        }

        // The same pattern for Q415 and Q415_2: it applies on every completion after Q415 is done.
        if (Journal.Instance.GetQuestDoneStatusByID("Q415"))
        {
            Journal.Instance.SetQuestInvStatus("Q415_2");
        }
        // This comes after the Q407 and Q418 check, so finishing Q418 before Q407 gives Q407 its
        // status here. Q406 and Q415 follow on a later completion once Q407 is done.
        if (ID == "Q418")
        {
            Journal.Instance.SetQuestInvStatus("Q407");
            Journal.Instance.SetQuestInvStatus("Q414");
            Journal.Instance.SetQuestInvStatus("Q416");
        }

    }

    private void ExecuteQ401(string questID, string item)
    {
        // The fan body appears and Q402 is added to the journal.
        if (item == "ci_fan")
        {
            SoundManager.Instance.PlayAudioFile("loc4_add_fan");
            Loc04Fan.Instance.ShowBody();
            Journal.Instance.AddNewQuestByID("Q402");

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ402(string questID, string item)
    {
        // The blades are shown, the fan's slot is renamed and Q402_2 is added; the cable for
        // Q402_2 goes into the same fan.
        if (item == "ci_fan_blades")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_blades");
            Loc04Fan.Instance.ShowBlades();
            Loc04Fan.Instance.RenameSlot();
            Journal.Instance.AddNewQuestByID("Q402_2");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ402_2(string questID, string item)
    {
        // Activates the fan; no journal entry is added, so Q410 comes only from
        // UpdateQuestsStatus.
        if (item == "ci_cable")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_cable");
            Loc04Fan.Instance.Activate();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ403(string questID, string item)
    {
        // Renames the station entrance slot and adds Q403_2.
        if (item == "ci_sign_battery")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_sign_battery");
            Loc04RailwayStationEntrance.Instance.ChangeSlotName();
            Journal.Instance.AddNewQuestByID("Q403_2");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ403_2(string questID, string item)
    {
        // Adds Q413 to the journal, while UpdateQuestsStatus links Q403_2 to Q402.
        if (item == "ci_lamp_diode")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_diode_lamp");
            Loc04RailwayStationEntrance.Instance.AddLamps();
            Journal.Instance.AddNewQuestByID("Q413");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ404(string questID, string item)
    {
        // Each part is removed only when its name matches, so an unrelated item stays in the
        // inventory.
        if (item == "ci_engine_lever")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_engine_lever");
            Loc04Engine.Instance.AddLever();
            Inventory.Instance.RemoveItem(item);
        }
        if (item == "ci_engine_cover")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_engine_cover");
            Loc04Engine.Instance.AddCover();
            Inventory.Instance.RemoveItem(item);
        }

        // Checked on every call, whatever the item. A lever first leaves the quest open, and a
        // cover next completes Q404 and adds Q405. No sound or object call happens on completion.
        if (Loc04Engine.Instance.coverActive && Loc04Engine.Instance.leverActive)
        {
            Journal.Instance.AddNewQuestByID("Q405");
            DoneQuest(questID);
        }
    }

    private void ExecuteQ405(string questID, string item)
    {
        // Completed by an mg_ item with no sound. The camera shows the A-to-B entrance before
        // moving to "AreaB", and Q409 is added.
        if (item == "mg_sign_engine")
        {
            Loc04Camera.Instance.ShowEntranceAtoB();
            Loc04Camera.Instance.GoToArea("AreaB");
            Journal.Instance.AddNewQuestByID("Q409");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ406(string questID, string item)
    {
        // The coin slot is deleted before the machine opens, then Q412 is added.
        if (item == "ci_coin")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_coin");
            Loc04CoffeeMachine.Instance.DeleteSlot();
            Loc04CoffeeMachine.Instance.Open();
            Journal.Instance.AddNewQuestByID("Q412");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ407(string questID, string item)
    {
        // Opens the blue safe door; no journal entry is added here.
        if (item == "ci_keys")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_keys");
            Loc04BlueSafeDoor.Instance.Open();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ408(string questID, string item)
    {
        // Opens the staff door; Q417 follows through UpdateQuestsStatus.
        if (item == "ci_terminal_card")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_terminal_card");
            Loc04StaffDoor.Instance.Open();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ409(string questID, string item)
    {
        // Adds Q417 before the floor parts are shown.
        if (item == "ci_floor")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_floor");
            Journal.Instance.AddNewQuestByID("Q417");
            Loc04Floor.Instance.ShowParts();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ410(string questID, string item)
    {
        // Adds Q411, turns the signal light on and sends the balloons away.
        if (item == "ci_scissors")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_scissors");
            Journal.Instance.AddNewQuestByID("Q411");
            Loc04SignalPanel.Instance.ShowSignalLight(true);
            Loc04Ballons.Instance.FlyAway();

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ411(string questID, string item)
    {
        // Q411 switches the same signal light off that Q410 switched on, and shows the panel's
        // pointer.
        if (item == "ci_lamp_signal")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_signal_lamp");
            Loc04SignalPanel.Instance.ShowSignalLight(false);
            Loc04SignalPanel.Instance.ShowMGPointer(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ412(string questID, string item)
    {
        // Unlocks the "ACH_13" achievement before the sound and the bug's part hand-over.
        if (item == "ci_coffee")
        {
            AchievementManager.Instance.UnlockAchievement("ACH_13");
            SoundManager.Instance.PlayAudioFile("loc04_add_coffee");
            Loc04Bug.Instance.GivePart();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ413(string questID, string item)
    {
        // Another mg_ item with no sound: the station lamps are activated and the fan blades
        // dropped.
        if (item == "mg_light_sign")
        {
            Loc04RailwayStationEntrance.Instance.ActivateLamps();
            Loc04Fan.Instance.DropBlades();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ414(string questID, string item)
    {
        // Fixes the jalousie and reports the "Jalousie" step to Loc04Manager.
        if (item == "ci_jalousie")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_jalousie");
            Loc04Jalousie.Instance.Fix();
            Loc04Manager.Instance.StepDone("Jalousie");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ415(string questID, string item)
    {
        // Adds Q415_2 and renames the first-aid slot so it can take the bandage.
        if (item == "ci_mixture")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_mixture");
            Journal.Instance.AddNewQuestByID("Q415_2");
            Loc04FirstAid.Instance.AddMixture();
            Loc04FirstAid.Instance.ChangeSlotName();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ415_2(string questID, string item)
    {
        // Reports the "First Aid" step to Loc04Manager.
        if (item == "ci_bandage")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_bandage");
            Loc04FirstAid.Instance.AddBandage();
            Loc04Manager.Instance.StepDone("First Aid");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ416(string questID, string item)
    {
        // Same pattern as Q404: each part is removed only when its name matches.
        if (item == "ci_fire_ex")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_fire_ex");
            Loc04FireStation.Instance.ShowEx();
            Inventory.Instance.RemoveItem(item);
        }
        if (item == "ci_fire_hook")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_fire_hook");
            Loc04FireStation.Instance.ShowHook();
            Inventory.Instance.RemoveItem(item);
        }

        // Completes on the call that finds both exPlaced and hookPlaced true, then reports "Fire
        // Station" to Loc04Manager.
        if (Loc04FireStation.Instance.exPlaced && Loc04FireStation.Instance.hookPlaced)
        {
            Loc04Manager.Instance.StepDone("Fire Station");
            DoneQuest(questID);
        }
    }

    private void ExecuteQ417(string questID, string item)
    {
        // The vacuum cleaner gives up its ticket and the bucket appears before Q418 is added.
        if (item == "ci_ticket_bucket")
        {
            SoundManager.Instance.PlayAudioFile("loc04_add_ticket_bucket");
            Loc04VacuumCleaner.Instance.TakeTicket();
            Loc04Bucket.Instance.Appear();
            Journal.Instance.AddNewQuestByID("Q418");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ418(string questID, string item)
    {
        // Switches the camera with ChangeLocation(4), turns the ticket light off and shows the
        // area changer. The journal gets Q414 and Q415, while UpdateQuestsStatus separately gives
        // status to Q407, Q414 and Q416.
        if (item == "ci_bug_ticket")
        {
            SoundManager.Instance.PlayAudioFile("loc4_add_bug_ticket");
            Loc04Camera.Instance.ChangeLocation(4);
            Loc04SignalPanel.Instance.ShowTicketLight(false);
            Journal.Instance.AddNewQuestByID("Q414");
            Journal.Instance.AddNewQuestByID("Q415");
            Loc04SignalPanel.Instance.ShowAreaChanger(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ419(string questID, string item)
    {
        // Only removes the part and completes the quest: no sound, scene call or journal entry.
        if (item == "ci_bug_machine_part")
        {
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

}
