/*
 * Applies an item the player uses on one of the quests Q301 to Q315. ActionQuest sends the quest
 * ID to its ExecuteQ3xx handler. The handler checks the item name, plays a sound, changes scene
 * objects through their static Instance singletons, removes the item from Inventory and calls
 * DoneQuest. DoneQuest is the shared completion path: it adds profile percentage, marks the quest
 * done in Journal, passes follow-up IDs to Journal.SetQuestInvStatus and sets the quest's flag in
 * ProfileManager.loc03States. A handler does nothing for an item it doesn't name, except
 * ExecuteQ302 and ExecuteQ304, which remove whatever item they get before checking it.
 */
using UnityEngine;

public class Loc03QuestImplementation : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance whose Awake runs; later copies destroy themselves and leave it
    /// pointing at the first.
    /// </summary>
    public static Loc03QuestImplementation Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Destroys the whole GameObject, not just this component, so anything else attached to
            // a duplicate goes with it.
            Destroy(gameObject);
        }
    }

    public void ActionQuest(string questID, string item)
    {
        // Both lines log even when the ID or item matches nothing, and string concatenation turns
        // a null value into empty text.
        Debug.Log("Quest Name : " + questID);
        Debug.Log("Quest Item : " + item);

        // Separate ifs rather than else-if, but the IDs are distinct literals, so at most one
        // handler runs; an unknown or null ID reaches none.
        if (questID == "Q301")
            ExecuteQ301(questID, item);
        if (questID == "Q302")
            ExecuteQ302(questID, item);
        if (questID == "Q303")
            ExecuteQ303(questID, item);
        if (questID == "Q304")
            ExecuteQ304(questID, item);
        if (questID == "Q305")
            ExecuteQ305(questID, item);
        if (questID == "Q306")
            ExecuteQ306(questID, item);
        if (questID == "Q307")
            ExecuteQ307(questID, item);
        if (questID == "Q308")
            ExecuteQ308(questID, item);
        if (questID == "Q309")
            ExecuteQ309(questID, item);
        if (questID == "Q310")
            ExecuteQ310(questID, item);
        if (questID == "Q311")
            ExecuteQ311(questID, item);
        if (questID == "Q312")
            ExecuteQ312(questID, item);
        if (questID == "Q313")
            ExecuteQ313(questID, item);
        if (questID == "Q314")
            ExecuteQ314(questID, item);
        if (questID == "Q315")
            ExecuteQ315(questID, item);
    }   

    private void DoneQuest(string ID)
    {
        // The order below matters: Journal marks the quest done before UpdateQuestsStatus hands
        // out follow-ups, and the profile flag is written last. Each call runs AddPercents once,
        // so a completion path must reach DoneQuest once per completed quest.
        Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
        ProfileManager.Instance.AddPercents();
        Journal.Instance.SetQuestDoneByID(ID);
        UpdateQuestsStatus(ID);
        SaveDoneID(ID);
    }


    private void SaveDoneID(string ID)
    {
        // An else-if chain over the fifteen IDs Q301 to Q315; any other ID sets no flag and raises
        // no error.
        if (ID == "Q301")
        {
            ProfileManager.Instance.loc03States.Q301Done = true;
        }
        else if (ID == "Q302")
        {
            ProfileManager.Instance.loc03States.Q302Done = true;
        }
        else if (ID == "Q303")
        {
            ProfileManager.Instance.loc03States.Q303Done = true;
        }
        else if (ID == "Q304")
        {
            ProfileManager.Instance.loc03States.Q304Done = true;
        }
        else if (ID == "Q305")
        {
            ProfileManager.Instance.loc03States.Q305Done = true;
        }
        else if (ID == "Q306")
        {
            ProfileManager.Instance.loc03States.Q306Done = true;
        }
        else if (ID == "Q307")
        {
            ProfileManager.Instance.loc03States.Q307Done = true;
        }
        else if (ID == "Q308")
        {
            ProfileManager.Instance.loc03States.Q308Done = true;
        }
        else if (ID == "Q309")
        {
            ProfileManager.Instance.loc03States.Q309Done = true;
        }
        else if (ID == "Q310")
        {
            ProfileManager.Instance.loc03States.Q310Done = true;
        }
        else if (ID == "Q311")
        {
            ProfileManager.Instance.loc03States.Q311Done = true;
        }
        else if (ID == "Q312")
        {
            ProfileManager.Instance.loc03States.Q312Done = true;
        }
        else if (ID == "Q313")
        {
            ProfileManager.Instance.loc03States.Q313Done = true;
        }
        else if (ID == "Q314")
        {
            ProfileManager.Instance.loc03States.Q314Done = true;
        }
        else if (ID == "Q315")
        {
            ProfileManager.Instance.loc03States.Q315Done = true;
        }
    }

    public void UpdateQuestsStatus(string ID)
    {
        // Maps a finished quest to the IDs passed to SetQuestInvStatus. The chain runs Q301, Q302,
        // Q304, Q303, Q313, Q305. Q305 then fans out to Q308, Q312 and Q311, and Q312 fans out to
        // Q306, Q307, Q310 and Q309. Q307 leads to Q315 and Q310 to Q314. Q306, Q308, Q309, Q311,
        // Q314 and Q315 have no follow-ups. The method is public, so a direct call skips the done
        // and save steps.
        if (ID == "Q301")
        {
            Journal.Instance.SetQuestInvStatus("Q302");
        }
        if (ID == "Q302")
        {
            Journal.Instance.SetQuestInvStatus("Q304");
        }
        if (ID == "Q303")
        {
            Journal.Instance.SetQuestInvStatus("Q313");
        }
        if (ID == "Q304")
        {
            Journal.Instance.SetQuestInvStatus("Q303");
        }
        if (ID == "Q305")
        {
            Journal.Instance.SetQuestInvStatus("Q308");
            Journal.Instance.SetQuestInvStatus("Q312");
            Journal.Instance.SetQuestInvStatus("Q311");
        }

        if (ID == "Q307")
        {
            Journal.Instance.SetQuestInvStatus("Q315");
        }
        if (ID == "Q310")
        {
            Journal.Instance.SetQuestInvStatus("Q314");
        }
        if (ID == "Q312")
        {
            Journal.Instance.SetQuestInvStatus("Q306");
            Journal.Instance.SetQuestInvStatus("Q307");
            Journal.Instance.SetQuestInvStatus("Q310");
            Journal.Instance.SetQuestInvStatus("Q309");
        }
        if (ID == "Q313")
        {
            Journal.Instance.SetQuestInvStatus("Q305");
        }
    }


    private void ExecuteQ301(string questID, string item)
    {
        // Only ci_cleat counts; it fixes the traffic-light wire, moves the bug and adds Q302 to
        // the journal before completing Q301.
        if (item == "ci_cleat")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_cleat");
            Journal.Instance.AddNewQuestByID("Q302");

            L3TrafficLights.Instance.FixWire();
            Loc03Bug.Instance.Move();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ302(string questID, string item)
    {
        // Runs before the item check, so any item handed to Q302 leaves the inventory, whether or
        // not it is a lamp.
        Inventory.Instance.RemoveItem(item);

        if (item == "ci_lamp_red")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_red_lamp");
            L3TrafficLights.Instance.ShowRedLamp(true);
        }
        if (item == "ci_lamp_green")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_green_lamp");
            L3TrafficLights.Instance.ShowGreenLamp(true);
        }

        // Two-step completion: the quest finishes on whichever call finds both redl and greenl
        // true. A red lamp on the first call leaves it open, and a green lamp on the second
        // completes it; either order works.
        if (L3TrafficLights.Instance.redl && L3TrafficLights.Instance.greenl)
        {
            L3TrafficLights.Instance.FixLights();
            Journal.Instance.AddNewQuestByID("Q304");
            DoneQuest(questID);
        }
    }

    private void ExecuteQ303(string questID, string item)
    {
        // A plank is added to the bridge, and Q313 is put in the journal before Q303 completes.
        if (item == "ci_plank")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_plank");

            Inventory.Instance.RemoveItem(item);
            L3Bridge.Instance.AddPlank();
            Journal.Instance.AddNewQuestByID("Q313");
            DoneQuest(questID);
        }
    }

    private void ExecuteQ304(string questID, string item)
    {
        // As in ExecuteQ302, the item is removed before its name is checked.
        Inventory.Instance.RemoveItem(item);

        if (item == "ci_metal_wheel")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_metal_wheel");
            L3LiftingMachine.Instance.AddWheels(true);
        }
        if (item == "ci_belt")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_belt");
            L3LiftingMachine.Instance.AddRope(true);
        }

        // Same two-part rule as Q302: Activate, the Q303 journal entry and completion happen only
        // on the call that finds both ropeAdded and wheelsAdded set.
        if (L3LiftingMachine.Instance.ropeAdded && L3LiftingMachine.Instance.wheelsAdded)
        {
            L3LiftingMachine.Instance.Activate();
            Journal.Instance.AddNewQuestByID("Q303");
            DoneQuest(questID);
        }
    }

    private void ExecuteQ305(string questID, string item)
    {
        // Completed by the mg_door item rather than a ci_ item, and no sound is played.
        if (item == "mg_door")
        {
            Journal.Instance.AddNewQuestByID("Q306");

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ306(string questID, string item)
    {
        if (item == "ci_plastic")
        {
            // Adds Q315 to the journal here, while UpdateQuestsStatus gives Q315 its status only
            // when Q307 completes.
            Loc03Capsule.Instance.AddPlastic();
            SoundManager.Instance.PlayAudioFile("loc03_add_plastic");
            Journal.Instance.AddNewQuestByID("Q315");

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);;
        }
    }

    private void ExecuteQ307(string questID, string item)
    {
        if (item == "ci_map")
        {
            // The map object is hidden before its sound plays; Q307 adds no journal entry, so Q315
            // is reached through UpdateQuestsStatus.
            Loc03Map.Instance.Hide();
            SoundManager.Instance.PlayAudioFile("loc03_add_map");

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ308(string questID, string item)
    {
        // Besides fitting the helmet, this starts the capsule test and updates the costume status
        // in Loc03Manager.
        if (item == "ci_helmet")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_helmet");
            L3Costume.Instance.AddHelmet(true);
            Loc03Capsule.Instance.StartTest();
            Loc03Manager.Instance.SetCostumeStatus();

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ309(string questID, string item)
    {
        // Fuel updates the engine status in Loc03Manager and scales the engine; no follow-up quest
        // is added.
        if (item == "ci_fuel")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_fuel");
            Loc03Manager.Instance.SetEngineStatus();
            Loc03Engine.Instance.Scale();

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ310(string questID, string item)
    {
        // Breaking the clock adds Q314, which matches the Q310 to Q314 link in UpdateQuestsStatus.
        if (item == "ci_hammer")
        {
            SoundManager.Instance.PlayAudioFile("loc02_clock_destroyed");
            L3Clock.Instance.Broke();
            Journal.Instance.AddNewQuestByID("Q314");

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ311(string questID, string item)
    {
        // ci_weather completes Q311 itself, adds Q314 and activates the barometer after the
        // weather part is added.
        if (item == "ci_weather")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc03_add_weather");
            Journal.Instance.AddNewQuestByID("Q314");

            L3Barometr.Instance.AddWeather();
            L3Barometr.Instance.Activate();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
        // ci_barometer_arrow given to Q311 makes the same barometer calls as ExecuteQ314 and
        // completes Q314 instead. Q311 stays open on this path, and Q314 gets the percentage,
        // Journal entry and flag.
        if (item == "ci_barometer_arrow")
        {
            Debug.Log("Remove : " + item);
            L3Barometr.Instance.AddArrow();
            L3Barometr.Instance.Activate();
            Inventory.Instance.RemoveItem(item);
            DoneQuest("Q314");
        }
    }

    private void ExecuteQ312(string questID, string item)
    {
        // The spiral key opens the cupboard door through Loc03Manager; Q312's four follow-ups come
        // from UpdateQuestsStatus.
        if (item == "ci_spiral_key")
        {
            SoundManager.Instance.PlayAudioFile("loc03_lock_open");
            Loc03Manager.Instance.SetCupboardDoorStatus();
        
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ313(string questID, string item)
    {
        // The nail finishes the bridge, adds Q305 and calls HideMGPointer(false) on the house
        // door, where Q305's mg_door item is used.
        if (item == "ci_bridge_nail")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_bridge_nail");
        
            Journal.Instance.AddNewQuestByID("Q305");
            L3Bridge.Instance.AddNail();
            Loc03HouseDoor.Instance.HideMGPointer(false);

            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    private void ExecuteQ314(string questID, string item)
    {
        // Same barometer calls as the arrow branch of ExecuteQ311, but here the quest completed is
        // the one passed in.
        if (item == "ci_barometer_arrow")
        {
            L3Barometr.Instance.AddArrow();
            L3Barometr.Instance.Activate();
            
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }


    private void ExecuteQ315(string questID, string item)
    {
        // Glue is the last capsule step: it adds a mouse listener and calls HideMGPointer(false)
        // on the capsule before completing Q315.
        if (item == "ci_glue")
        {
            SoundManager.Instance.PlayAudioFile("loc03_add_glue");

            Loc03Capsule.Instance.AddGlue();
            Loc03Capsule.Instance.AddMGMouseListener();

            Loc03Capsule.Instance.HideMGPointer(false);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
}
