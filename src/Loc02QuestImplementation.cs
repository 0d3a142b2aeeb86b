/*
 * Applies item-on-quest interactions for the second location. ActionQuest routes a quest ID and
 * the item used to one Execute method, which checks the item, changes scene objects, removes the
 * item and calls DoneQuest. DoneQuest adds progress percent, marks the quest done in the journal,
 * updates dependent quest statuses and saves a done flag in loc02States. Quests are chained two
 * ways: Execute methods add follow-up quests with AddNewQuestByID, and UpdateQuestsStatus sets the
 * status of quests that follow the one just done. Several handlers collect more than one part and
 * complete only when every part flag on the target object is set.
 */
using UnityEngine;

public class Loc02QuestImplementation : MonoBehaviour
{
	/// <summary>
	/// Singleton reference, set by the first instance in Awake.
	/// </summary>
	public static Loc02QuestImplementation Instance;

	/// <summary>
	/// A later copy destroys its whole GameObject, leaving the first instance in place.
	/// </summary>
	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Takes no slot argument. Q206, Q206b and Q206c all go to the same handler; an unknown ID only
	/// logs.
	/// </summary>
	public void ActionQuest(string questID, string item)
	{
		Debug.Log("Quest Name : " + questID);
		Debug.Log("Quest Item : " + item);
		if (questID == "Q201")
		{
			ExecuteQ201(questID, item);
		}
		if (questID == "Q201_2")
		{
			ExecuteQ201_2(questID, item);
		}
		if (questID == "Q202")
		{
			ExecuteQ202(questID, item);
		}
		if (questID == "Q202_2")
		{
			ExecuteQ202_2(questID, item);
		}
		if (questID == "Q203")
		{
			ExecuteQ203(questID, item);
		}
		if (questID == "Q204")
		{
			ExecuteQ204(questID, item);
		}
		if (questID == "Q204_2")
		{
			ExecuteQ204_2(questID, item);
		}
		if (questID == "Q205")
		{
			ExecuteQ205(questID, item);
		}
		if (questID == "Q206" || questID == "Q206b" || questID == "Q206c")
		{
			ExecuteQ206(questID, item);
		}
		if (questID == "Q207")
		{
			ExecuteQ207(questID, item);
		}
		if (questID == "Q208")
		{
			ExecuteQ208(questID, item);
		}
		if (questID == "Q209")
		{
			ExecuteQ209(questID, item);
		}
		if (questID == "Q210")
		{
			ExecuteQ210(questID, item);
		}
		if (questID == "Q211")
		{
			ExecuteQ211(questID, item);
		}
		if (questID == "Q212")
		{
			ExecuteQ212(questID, item);
		}
		if (questID == "Q213")
		{
			ExecuteQ213(questID, item);
		}
		if (questID == "Q214")
		{
			ExecuteQ214(questID, item);
		}
		if (questID == "Q215")
		{
			ExecuteQ215(questID, item);
		}
		if (questID == "Q216")
		{
			ExecuteQ216(questID, item);
		}
		if (questID == "Q216_2")
		{
			ExecuteQ216_2(questID, item);
		}
		if (questID == "Q217")
		{
			ExecuteQ217(questID, item);
		}
		if (questID == "Q218")
		{
			ExecuteQ218(questID, item);
		}
	}

	/// <summary>
	/// As in the first location, the status update runs before the flag is saved, so
	/// UpdateQuestsStatus sees the profile without this quest's flag. Each call makes one
	/// AddPercents call.
	/// </summary>
	private void DoneQuest(string ID)
	{
		Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
		ProfileManager.Instance.AddPercents();
		Journal.Instance.SetQuestDoneByID(ID);
		UpdateQuestsStatus(ID);
		SaveDoneID(ID);
	}

	/// <summary>
	/// Q218 has no flag here, so completing it is not saved in loc02States.
	/// </summary>
	private void SaveDoneID(string ID)
	{
		if (ID == "Q201")
		{
			ProfileManager.Instance.loc02States.Q201Done = true;
		}
		else if (ID == "Q201_2")
		{
			ProfileManager.Instance.loc02States.Q201_2Done = true;
		}
		else if (ID == "Q202")
		{
			ProfileManager.Instance.loc02States.Q202Done = true;
		}
		else if (ID == "Q202_2")
		{
			ProfileManager.Instance.loc02States.Q202_2Done = true;
		}
		else if (ID == "Q203")
		{
			ProfileManager.Instance.loc02States.Q203Done = true;
		}
		else if (ID == "Q204")
		{
			ProfileManager.Instance.loc02States.Q204Done = true;
		}
		else if (ID == "Q204_2")
		{
			ProfileManager.Instance.loc02States.Q204_2Done = true;
		}
		else if (ID == "Q205")
		{
			ProfileManager.Instance.loc02States.Q205Done = true;
		}
		else if (ID == "Q206")
		{
			ProfileManager.Instance.loc02States.Q206Done = true;
		}
		else if (ID == "Q206b")
		{
			ProfileManager.Instance.loc02States.Q206bDone = true;
		}
		else if (ID == "Q206c")
		{
			ProfileManager.Instance.loc02States.Q206cDone = true;
		}
		else if (ID == "Q207")
		{
			ProfileManager.Instance.loc02States.Q207Done = true;
		}
		else if (ID == "Q208")
		{
			ProfileManager.Instance.loc02States.Q208Done = true;
		}
		else if (ID == "Q209")
		{
			ProfileManager.Instance.loc02States.Q209Done = true;
		}
		else if (ID == "Q210")
		{
			ProfileManager.Instance.loc02States.Q210Done = true;
		}
		else if (ID == "Q211")
		{
			ProfileManager.Instance.loc02States.Q211Done = true;
		}
		else if (ID == "Q212")
		{
			ProfileManager.Instance.loc02States.Q212Done = true;
		}
		else if (ID == "Q213")
		{
			ProfileManager.Instance.loc02States.Q213Done = true;
		}
		else if (ID == "Q214")
		{
			ProfileManager.Instance.loc02States.Q214Done = true;
		}
		else if (ID == "Q215")
		{
			ProfileManager.Instance.loc02States.Q215Done = true;
		}
		else if (ID == "Q216")
		{
			ProfileManager.Instance.loc02States.Q216Done = true;
		}
		else if (ID == "Q216_2")
		{
			ProfileManager.Instance.loc02States.Q216_2Done = true;
		}
		else if (ID == "Q217")
		{
			ProfileManager.Instance.loc02States.Q217Done = true;
		}
	}

	/// <summary>
	/// Returns after the first matching ID; an ID with no branch changes nothing. Completing Q201_2
	/// updates three quests at once: Q202, Q207 and Q210.
	/// </summary>
	public void UpdateQuestsStatus(string ID)
	{
		if (ID == "Q201")
		{
			Journal.Instance.SetQuestInvStatus("Q201_2");
			return;
		}
		if (ID == "Q201_2")
		{
			Journal.Instance.SetQuestInvStatus("Q202");
			Journal.Instance.SetQuestInvStatus("Q207");
			Journal.Instance.SetQuestInvStatus("Q210");
			return;
		}
		if (ID == "Q202")
		{
			Journal.Instance.SetQuestInvStatus("Q202_2");
			return;
		}
		if (ID == "Q203")
		{
			Journal.Instance.SetQuestInvStatus("Q213");
			return;
		}
		if (ID == "Q204")
		{
			Journal.Instance.SetQuestInvStatus("Q204_2");
			return;
		}
		// Only Q206c reaches Q205 here; when the pot completes under Q206 or Q206b, Q205 is still
		// added to the journal by ExecuteQ206.
		if (ID == "Q206c")
		{
			Journal.Instance.SetQuestInvStatus("Q205");
			return;
		}
		if (ID == "Q208")
		{
			Journal.Instance.SetQuestInvStatus("Q216");
			return;
		}
		if (ID == "Q209")
		{
			Journal.Instance.SetQuestInvStatus("Q214");
			return;
		}
		if (ID == "Q213")
		{
			Journal.Instance.SetQuestInvStatus("Q208");
			return;
		}
		if (ID == "Q215")
		{
			Journal.Instance.SetQuestInvStatus("Q217");
			return;
		}
		if (ID == "Q216")
		{
			Journal.Instance.SetQuestInvStatus("Q216_2");
			return;
		}
		if (ID == "Q216_2")
		{
			Journal.Instance.SetQuestInvStatus("Q215");
			return;
		}
		if (ID == "Q217")
		{
			Journal.Instance.SetQuestInvStatus("Q206");
		}
	}

	/// <summary>
	/// DoneQuest runs before the door change and AddNewQuestByID, so the status update for Q201_2
	/// is issued before that quest is added. The first three handlers complete first; most later
	/// ones add quests before completing.
	/// </summary>
	private void ExecuteQ201(string questID, string item)
	{
		if (item == "ci_loop")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
			Loc02AreaADoor.Instance.AddLoops();
			Journal.Instance.AddNewQuestByID("Q201_2");
		}
	}

	/// <summary>
	/// The bolt moves the camera to location 2 and opens the door; Q207 is added here, while
	/// UpdateQuestsStatus also sets Q202, Q207 and Q210.
	/// </summary>
	private void ExecuteQ201_2(string questID, string item)
	{
		if (item == "ci_bolt")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
			Loc02SmoothCamera2D.Instance.ChangeLocation(2);
			Loc02AreaADoor.Instance.OpenDoor();
			Journal.Instance.AddNewQuestByID("Q207");
		}
	}

	private void ExecuteQ202(string questID, string item)
	{
		if (item == "ci_gear")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
			SoundManager.Instance.PlayAudioFile("loc02_add_gear");
			Journal.Instance.AddNewQuestByID("Q202_2");
			Loc02Fly.Instance.FixPartly();
			Loc02Fly.Instance.RenameSlot();
		}
	}

	private void ExecuteQ202_2(string questID, string item)
	{
		if (item == "ci_spring")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_spring");
			Journal.Instance.AddNewQuestByID("Q203");
			Loc02Fly.Instance.FixFly();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ203(string questID, string item)
	{
		if (item == "ci_key")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_key");
			Loc02CellarDoor.Instance.OpenCellarLock();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ204(string questID, string item)
	{
		if (item == "ci_piston")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_piston");
			Journal.Instance.AddNewQuestByID("Q204_2");
			Loc02Pump.Instance.AddPiston();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ204_2(string questID, string item)
	{
		if (item == "ci_hose")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_hose");
			Loc02Pump.Instance.AddHose();
			Loc02Pump.Instance.LoadAnimatedSequence();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ205(string questID, string item)
	{
		if (item == "ci_flower")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_flower");
			Loc02HouseDoor.Instance.ShowMGPointer();
			Loc02Antenna.Instance.ShowMGPointer(true);
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Seed and full bottle can arrive in either order under any of the three IDs. When both pot
	/// flags are set, "mg_pot" is removed, all three IDs are marked done in the journal, and
	/// DoneQuest runs only for the ID that arrived. Example: seed under Q206 leaves the bottle flag
	/// false and nothing completes; the bottle under Q206c then saves only Q206cDone and updates
	/// Q205, while Q206Done stays false.
	/// </summary>
	private void ExecuteQ206(string questID, string item)
	{
		if (item == "ci_seed")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_seed");
			Loc02Pot.Instance.AddSeed();
			Inventory.Instance.RemoveItem(item);
		}
		if (item == "ci_bottle_full")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_full_bottle");
			Loc02Pot.Instance.AddBottle();
			Inventory.Instance.RemoveItem(item);
		}
		if (Loc02Pot.Instance.seed && Loc02Pot.Instance.bottle)
		{
			Inventory.Instance.RemoveItem("mg_pot");
			Journal.Instance.AddNewQuestByID("Q205");
			Journal.Instance.SetQuestDoneByID("Q206");
			Journal.Instance.SetQuestDoneByID("Q206b");
			Journal.Instance.SetQuestDoneByID("Q206c");
			Loc02Pot.Instance.ShowFlower();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ207(string questID, string item)
	{
		if (item == "ci_bucket")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_bucket");
			Loc02Buckets.Instance.ActivateMG();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Step in the oven chain: ExecuteQ213 adds a Slot to the oven, the clock here calls
	/// RenameSlot(1) and adds Q217, the valve in ExecuteQ217 calls RenameSlot(2) and adds Q209, and
	/// ExecuteQ209 completes once the last oven parts are in.
	/// </summary>
	private void ExecuteQ208(string questID, string item)
	{
		if (item == "ci_clock")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_clock");
			Loc02ToyBox.Instance.ShakeBox();
			Loc02Oven.Instance.AddClock();
			Loc02Oven.Instance.ShowOvenSmoke();
			Loc02Oven.Instance.RenameSlot(1);
			Journal.Instance.AddNewQuestByID("Q217");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// The catalyst and the two bulbs can come in any order; only when all three oven flags are set
	/// does the spider get its quest and slot and the oil bottle appear. Catalyst then yellow bulb
	/// leaves greenBulb false, so the third call, with the green bulb, completes.
	/// </summary>
	private void ExecuteQ209(string questID, string item)
	{
		if (item == "ci_catalyst")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_catalyst");
			Loc02Oven.Instance.AddCatalyst();
			Inventory.Instance.RemoveItem(item);
		}
		if (item == "ci_bulb_yellow")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_yellow_bulb");
			Loc02Oven.Instance.AddYellowBulb();
			Inventory.Instance.RemoveItem(item);
		}
		if (item == "ci_bulb_green")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_green_bulb");
			Loc02Oven.Instance.AddGreenBulb();
			Inventory.Instance.RemoveItem(item);
		}
		if (Loc02Oven.Instance.catalyst && Loc02Oven.Instance.greenBulb && Loc02Oven.Instance.yellowBulb)
		{
			Loc02Spider.Instance.GiveQuest();
			Loc02Spider.Instance.ActivateSlot(true);
			Loc02Oven.Instance.ShowOilBottle();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ210(string questID, string item)
	{
		if (item == "ci_rail")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_rail");
			Loc02Rails.Instance.ShowFixedRails();
			Journal.Instance.AddNewQuestByID("Q211");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ211(string questID, string item)
	{
		if (item == "ci_wheel")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_wheel");
			L2Control.Instance.Show();
			Journal.Instance.AddNewQuestByID("Q213");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ212(string questID, string item)
	{
		if (item == "ci_flag")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_flag");
			Loc02Flags.Instance.ShowFlags();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ213(string questID, string item)
	{
		if (item == "ci_button")
		{
			Journal.Instance.AddNewQuestByID("Q208");
			// Destroy is deferred to the end of the frame in Unity, so the Button and the new Slot
			// coexist on the oven object until then.
			Object.Destroy(Loc02Oven.Instance.oven.GetComponent<UnityEngine.UI.Button>());
			Loc02Oven.Instance.oven.AddComponent<Slot>();
			SoundManager.Instance.PlayAudioFile("loc02_add_button");
			L2Control.Instance.Fix();
			L2Control.Instance.MoveControlUp();
			L2Locomotive.Instance.Show();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ214(string questID, string item)
	{
		if (item == "ci_oil_bottle")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_oil_bottle");
			Loc02Spider.Instance.DropMachinePart();
			// Turns off the spider slot that ExecuteQ209 turned on.
			Loc02Spider.Instance.ActivateSlot(false);
			Loc02Fly.Instance.FlyAway();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ215(string questID, string item)
	{
		if (item == "ci_box_key")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_box_key");
			Loc02ToyBox.Instance.OpenBox();
			// The valve hint is set through InventoryListManager here, while ExecuteQ216_2 changes
			// the box key hint through Inventory.
			InventoryListManager.Instance.SetItemHintImage("ci_valve", "h_2_oven");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ216(string questID, string item)
	{
		if (item == "ci_cloth")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_cloth");
			Loc02Poles.Instance.RenameSlot();
			Loc02Poles.Instance.ShowCloth(true);
			Loc02Poles.Instance.MoveDown();
			Journal.Instance.AddNewQuestByID("Q216_2");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Completing this sets the status of Q215 through UpdateQuestsStatus, and the box key used by
	/// Q215 gets its new hint image here first.
	/// </summary>
	private void ExecuteQ216_2(string questID, string item)
	{
		if (item == "ci_pin")
		{
			Loc02Poles.Instance.MoveLower();
			Loc02Poles.Instance.ShowPins(true);
			Loc02Poles.Instance.ShowSlot(false);
			SoundManager.Instance.PlayAudioFile("loc02_add_pin");
			Inventory.Instance.ChangeHintImage("ci_box_key", "h_2_box");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ217(string questID, string item)
	{
		if (item == "ci_valve")
		{
			SoundManager.Instance.PlayAudioFile("loc02_add_valve");
			Loc02Pot.Instance.Shake(true);
			Loc02Oven.Instance.AddValve();
			Loc02Oven.Instance.ShowOvenSmoke();
			Loc02Oven.Instance.RenameSlot(2);
			Journal.Instance.AddNewQuestByID("Q209");
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// "mg_terminal" completes Q218 with no scene change; UpdateQuestsStatus has no branch for it.
	/// </summary>
	private void ExecuteQ218(string questID, string item)
	{
		if (item == "mg_terminal")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}
}
