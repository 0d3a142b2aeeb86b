/*
 * Applies item-on-quest interactions for the first location. ActionQuest takes a quest ID, the
 * item used and, for Q103, a slot, and routes them to one Execute method. That method checks the
 * item, drives the scene objects, removes the item and calls DoneQuest. DoneQuest adds progress
 * percent, marks the quest done in the journal, updates the status of dependent quests and stores
 * a done flag in ProfileManager's loc01States. Progress that must outlive a reload, such as the
 * nut count and the minigame status, is kept in loc01States, while Q115Check lives only on this
 * instance.
 */
using System;
using UnityEngine;

public class Loc01QuestImplementation : MonoBehaviour
{
	/// <summary>
	/// Singleton reference set by the first instance to wake; other components reach the quest
	/// logic through it.
	/// </summary>
	public static Loc01QuestImplementation Instance;
	private int checkPoint;
	/// <summary>
	/// Counts Q102 and Q116 completions in the current session; only UpdateQuestsStatus reads it.
	/// </summary>
	private int Q115Check;

	/// <summary>
	/// Keeps one instance: a later copy destroys its whole GameObject, not just this component, so
	/// anything else on that object goes with it.
	/// </summary>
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

	/// <summary>
	/// Each ID is tested by a separate if, and since the IDs differ at most one handler runs; an
	/// unknown ID only logs. The slot argument is passed on only for Q103, where it picks the nut
	/// object.
	/// </summary>
	public void ActionQuest(string questID, string item, string slot)
	{
		Debug.Log("<color=white>Execute Quest ID: " + questID + "</color>");
		if (questID == "Q101")
		{
			ExecuteQ101(questID, item);
		}
		if (questID == "Q101_2")
		{
			ExecuteQ101_2(questID, item);
		}
		if (questID == "Q102")
		{
			ExecuteQ102(questID, item);
		}
		if (questID == "Q103")
		{
			ExecuteQ103(questID, item, slot);
		}
		if (questID == "Q104")
		{
			ExecuteQ104(questID, item);
		}
		if (questID == "Q105")
		{
			ExecuteQ105(questID, item);
		}
		if (questID == "Q107b")
		{
			ExecuteQ107b(questID, item);
		}
		if (questID == "Q108")
		{
			ExecuteQ108(questID, item);
		}
		if (questID == "Q109")
		{
			ExecuteQ109(questID, item);
		}
		if (questID == "Q110")
		{
			ExecuteQ110(questID, item);
		}
		if (questID == "Q111")
		{
			ExecuteQ111(questID, item);
		}
		if (questID == "Q112")
		{
			ExecuteQ112(questID, item);
		}
		if (questID == "Q113")
		{
			ExecuteQ113(questID, item);
		}
		if (questID == "Q114")
		{
			ExecuteQ114(questID, item);
		}
		if (questID == "Q115")
		{
			ExecuteQ115(questID, item);
		}
		if (questID == "Q116")
		{
			ExecuteQ116(questID, item);
		}
		if (questID == "Q117")
		{
			ExecuteQ117(questID, item);
		}
	}

	/// <summary>
	/// UpdateQuestsStatus runs before SaveDoneID, so status checks see the profile without this
	/// quest's flag. Every call makes one AddPercents call, so the Q102 path, which also completes
	/// Q117, calls it twice.
	/// </summary>
	private void DoneQuest(string ID)
	{
		Debug.Log("<color=magenta>Quest Done. ID:" + ID + "</color>");
		ProfileManager.Instance.AddPercents();
		Journal.Instance.SetQuestDoneByID(ID);
		UpdateQuestsStatus(ID);
		SaveDoneID(ID);
	}

	/// <summary>
	/// An ID without a branch here sets no flag.
	/// </summary>
	private void SaveDoneID(string ID)
	{
		if (ID == "Q101")
		{
			ProfileManager.Instance.loc01States.Q101Done = true;
		}
		else if (ID == "Q101_2")
		{
			ProfileManager.Instance.loc01States.Q101_2Done = true;
		}
		else if (ID == "Q102")
		{
			ProfileManager.Instance.loc01States.Q102Done = true;
		}
		else if (ID == "Q103")
		{
			ProfileManager.Instance.loc01States.Q103Done = true;
		}
		else if (ID == "Q104")
		{
			ProfileManager.Instance.loc01States.Q104Done = true;
		}
		else if (ID == "Q105")
		{
			ProfileManager.Instance.loc01States.Q105Done = true;
		}
		else if (ID == "Q106")
		{
			ProfileManager.Instance.loc01States.Q106Done = true;
		}
		else if (ID == "Q107")
		{
			ProfileManager.Instance.loc01States.Q107Done = true;
		}
		else if (ID == "Q107b")
		{
			ProfileManager.Instance.loc01States.Q107bDone = true;
		}
		else if (ID == "Q108")
		{
			ProfileManager.Instance.loc01States.Q108Done = true;
		}
		else if (ID == "Q109")
		{
			ProfileManager.Instance.loc01States.Q109Done = true;
		}
		else if (ID == "Q110")
		{
			ProfileManager.Instance.loc01States.Q110Done = true;
		}
		else if (ID == "Q111")
		{
			ProfileManager.Instance.loc01States.Q111Done = true;
		}
		else if (ID == "Q112")
		{
			ProfileManager.Instance.loc01States.Q112Done = true;
		}
		else if (ID == "Q113")
		{
			ProfileManager.Instance.loc01States.Q113Done = true;
		}
		else if (ID == "Q114")
		{
			ProfileManager.Instance.loc01States.Q114Done = true;
		}
		else if (ID == "Q115")
		{
			ProfileManager.Instance.loc01States.Q115Done = true;
		}
		else if (ID == "Q116")
		{
			ProfileManager.Instance.loc01States.Q116Done = true;
		}
		else if (ID == "Q117")
		{
			ProfileManager.Instance.loc01States.Q117Done = true;
		}
	}

	public void UpdateQuestsStatus(string ID)
	{
		// Q115Check is not saved, so after a reload it starts at 0; the saved done flag of the other
		// quest (this one's is saved after this call) counts as well.
		if (ID == "Q102" || ID == "Q116")
		{
			Q115Check++;
			// Worked trace: in one session Q102 completes first, so Q115Check becomes 1 and, with
			// neither flag saved yet, nothing happens; when Q116 completes, the count is 2 and
			// Q115 is updated. After a reload with Q102Done saved, completing Q116 alone gives a
			// count of 1 but passes through the saved flag.
			if (Q115Check > 1 || ProfileManager.Instance.loc01States.Q102Done || ProfileManager.Instance.loc01States.Q116Done)
			{
				Journal.Instance.SetQuestInvStatus("Q115");
			}
		}
		if (ID == "Q103")
		{
			Journal.Instance.SetQuestInvStatus("Q105");
		}
		if (ID == "Q104")
		{
			Journal.Instance.SetQuestInvStatus("Q103");
		}
		if (ID == "Q105")
		{
			Journal.Instance.SetQuestInvStatus("Q106");
		}
		if (ID == "Q108")
		{
			Journal.Instance.SetQuestInvStatus("Q111");
		}
		if (ID == "Q111")
		{
			Journal.Instance.SetQuestInvStatus("Q104");
		}
		if (ID == "Q112")
		{
			Journal.Instance.SetQuestInvStatus("Q113");
		}
		if (ID == "Q114")
		{
			Journal.Instance.SetQuestInvStatus("Q110");
		}
		if (ID == "Q115")
		{
			Journal.Instance.SetQuestInvStatus("Q114");
		}
	}

	/// <summary>
	/// Acts only for "ci_point"; it adds Q101_2 to the journal, shows the pointer and starts the
	/// hint wheel before removing the item and completing.
	/// </summary>
	private void ExecuteQ101(string questID, string item)
	{
		if (item == "ci_point")
		{
			checkPoint++;
			InventoryListManager.Instance.DestroyTutorialArrow();
			Journal.Instance.AddNewQuestByID("Q101_2");
			SoundManager.Instance.PlayAudioFile("loc01_pointer_to_stick");
			Loc01APointer.Instance.ShowPointer();
			Loc01Tutorial.Instance.CreateHintWheel();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ101_2(string questID, string item)
	{
		if (item == "ci_nail")
		{
			SoundManager.Instance.PlayAudioFile("loc01_screw_to_pointer");
			Loc01APointer.Instance.ShowNail();
			Loc01Tutorial.Instance.PointToClosetDoor();
			Loc01SmoothCamera2D.Instance.ChangeLocation(2);
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Sound, smoke and item removal happen for any item passed here; only "ci_wire" and
	/// "ci_battery" change the cabin flags. The quest completes on the call where both flags are
	/// true: wire first leaves battery false and nothing more happens, then the battery call finds
	/// both set and finishes.
	/// </summary>
	private void ExecuteQ102(string questID, string item)
	{
		SoundManager.Instance.PlayAudioFile("loc01_cabin_repair");
		SoundManager.Instance.PlayAudioFile("loc01_insert_batteries_or_wires_second");
		Loc01Cabin.Instance.ShowSmoke();
		if (item == "ci_wire")
		{
			Loc01Cabin.Instance.AddWire();
		}
		if (item == "ci_battery")
		{
			Loc01Cabin.Instance.AddBattery();
		}
		Inventory.Instance.RemoveItem(item);
		Debug.Log(Loc01Cabin.Instance.wires);
		Debug.Log(Loc01Cabin.Instance.battery);
		if (Loc01Cabin.Instance.wires && Loc01Cabin.Instance.battery)
		{
			Loc01Cabin.Instance.OpenCabinDoor(false);
			Loc01Cabin.Instance.ActivateSmoke(true);
			// Completes Q117 through its own handler first, removing the "mg_cabin" item, before
			// Q102 itself is marked done.
			ExecuteQ117("Q117", "mg_cabin");
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// The same key serves every nut: it is removed only on the completing call.
	/// </summary>
	private void ExecuteQ103(string questID, string item, string slot)
	{
		if (item == "ci_machine_key")
		{
			// The nut is found by a tag made of the "loc01 - " prefix and the slot; if no object
			// carries that tag, the call chain fails with an exception.
			GameObject.FindGameObjectWithTag("loc01 - " + slot).GetComponent<Loc01TinNut>().DestroyNut();
			// The counter lives in loc01States, so removed nuts stay counted across reloads; calls
			// before the fifth only remove a nut, and the fifth opens the tin.
			ProfileManager.Instance.loc01States.NutCounter++;
			if (ProfileManager.Instance.loc01States.NutCounter == 5)
			{
				Loc01Tin.Instance.OpenTin();
				Journal.Instance.AddNewQuestByID("Q105");
				Inventory.Instance.RemoveItem(item);
				DoneQuest(questID);
			}
		}
	}

	private void ExecuteQ104(string questID, string item)
	{
		if (item == "ci_honey")
		{
			Inventory.Instance.RemoveItem(item);
			SoundManager.Instance.PlayAudioFile("loc01_honey_to_plant");
			Journal.Instance.AddNewQuestByID("Q103");
			Loc01Flower.Instance.CloseFlower();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ105(string questID, string item)
	{
		if (item == "ci_lamp")
		{
			Inventory.Instance.RemoveItem(item);
			Journal.Instance.AddNewQuestByID("Q106");
			// Unity's Destroy is deferred to the end of the frame, so the Slot component still
			// exists while the rest of this method runs.
			UnityEngine.Object.Destroy(Loc01Switchboard.Instance.gameObject.GetComponent<Slot>());
			Loc01Switchboard.Instance.ShowLamps();
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Has no item check: any item passed with Q107b is removed and the quest completes.
	/// </summary>
	private void ExecuteQ107b(string questID, string item)
	{
		SoundManager.Instance.PlayAudioFile("loc01_ladder_in");
		Loc01Stairs.Instance.ShowLoc01StairsEmpty();
		Journal.Instance.AddNewQuestByID("Q108");
		Inventory.Instance.RemoveItem(item);
		DoneQuest(questID);
	}

	/// <summary>
	/// Rungs and ropes can arrive in either order; the camera moves to location 3, the stairs slot
	/// goes and the quest completes only once both stairs flags are set.
	/// </summary>
	private void ExecuteQ108(string questID, string item)
	{
		if (item == "ci_step")
		{
			SoundManager.Instance.PlayAudioFile("loc01_rungs_to_ladder");
			Loc01Stairs.Instance.ShowLoc01StairsFull();
			Inventory.Instance.RemoveItem(item);
		}
		if (item == "ci_rope")
		{
			SoundManager.Instance.PlayAudioFile("loc01_bows_to_ladder");
			Loc01Stairs.Instance.ShowLoc01StairsRopes();
			Inventory.Instance.RemoveItem(item);
		}
		if (Loc01Stairs.Instance.stairsRopesStatus && Loc01Stairs.Instance.stairsFullStatus)
		{
			Loc01SmoothCamera2D.Instance.ChangeLocation(3);
			Loc01Stairs.Instance.DestroySlot();
			AreaBPointUp.Instance.AddAreaChanger();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ109(string questID, string item)
	{
		if (item == "ci_plug")
		{
			Journal.Instance.AddNewQuestByID("Q107");
			SoundManager.Instance.PlayAudioFile("loc01_power_on");
			Loc01Plug.Instance.ShowPlug();
			Loc01Plug.Instance.ShowQ109LampOn();
			Loc01Closet.Instance.ShowClosetLight(true);
			Loc01Tutorial.Instance.SelfDestroy();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ110(string questID, string item)
	{
		if (item == "ci_safe_key")
		{
			Inventory.Instance.RemoveItem(item);
			Loc01Safe.Instance.openSafe();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ111(string questID, string item)
	{
		if (item == "ci_lense")
		{
			Inventory.Instance.RemoveItem(item);
			SoundManager.Instance.PlayAudioFile("loc01_repair_telescope");
			UnityEngine.Object.Destroy(Loc01Telescope.Instance.gameObject.GetComponent<Slot>());
			Loc01Telescope.Instance.ShowLens();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ112(string questID, string item)
	{
		if (item == "ci_lever")
		{
			Inventory.Instance.RemoveItem(item);
			LeversManager.Instance.ShowYellowLever();
			Journal.Instance.AddNewQuestByID("Q113");
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Q113, Q114, Q115 and Q117 expect items starting with "mg_", which are removed from the
	/// inventory like the "ci_" items.
	/// </summary>
	private void ExecuteQ113(string questID, string item)
	{
		if (item == "mg_lamps")
		{
			Inventory.Instance.RemoveItem(item);
			SoundManager.Instance.PlayAudioFile("loc01_levers_done");
			Journal.Instance.AddNewQuestByID("Q114");
			DoneQuest(questID);
		}
	}

	private void ExecuteQ114(string questID, string item)
	{
		if (item == "mg_lever")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	private void ExecuteQ115(string questID, string item)
	{
		if (item == "mg_code")
		{
			Caterpillar.Instance.DestroyQuest();
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}

	/// <summary>
	/// Only "ci_key_card" acts; the mirror opens whatever the saved minigame status was.
	/// </summary>
	private void ExecuteQ116(string questID, string item)
	{
		if (item == "ci_key_card")
		{
			Debug.Log("Remove : " + item);
			Inventory.Instance.RemoveItem(item);
			SoundManager.Instance.PlayAudioFile("loc01_mg02_insert_cartridge");
			// Saved as the string "open", so the minigame state is restored from the profile; disks
			// already solved keep "wait", so they are not played and counted again.
			if (ProfileManager.Instance.loc01States.mg02Status != "wait")
			{
				ProfileManager.Instance.loc01States.mg02Status = "open";
			}
			L1MG2Manager.Instance.OpenMirror();
			DoneQuest(questID);
		}
	}

	private void ExecuteQ117(string questID, string item)
	{
		if (item == "mg_cabin")
		{
			Inventory.Instance.RemoveItem(item);
			DoneQuest(questID);
		}
	}
}
