/*
 * Keeps the single persistent list of Quest objects and handles every lookup and state change on
 * it. Awake keeps the first instance across scene loads and destroys later copies. Load fills the
 * list from the saved profile when a "saved" key exists, or from DataHolder otherwise, and the
 * other methods need it to have run. Taking a quest marks it taken, shows its items in the
 * Inventory and saves a "<name>Quest" key. Placing an item looks up the quest that owns the slot
 * and hands it to the current scene's quest implementation with visual effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIntro;
using UnityEngine.UI;

public class Journal : MonoBehaviour
{
    List<Quest> allQuestsList = new List<Quest>();
    public static Journal Instance;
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

        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Replaces the list object, so lists returned earlier by GetQuestList no longer reflect the
    /// journal.
    /// </summary>
    public void Load()
    {
        Debug.Log("<color=cyan>LOAD Quests</color>");
        if(ProfileManager.Instance.HasKey("saved")) allQuestsList = ProfileManager.Instance.GetQuests();
        else allQuestsList = DataHolder.Instance.GetQuestList();
    }

    /// <summary>
    /// Clears only the taken flags. Done flags and inventory status stay, and nothing is saved.
    /// </summary>
    public void ResetAllQuests()
    {
        for(int i = 0; i < allQuestsList.Count; i++)
        {
            allQuestsList[i].SetQuestTakenStatus(false);
        }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers' changes affect the journal.
    /// </summary>
    public List<Quest> GetQuestList()
    {
        return allQuestsList;
    }

    public void EnterLocation()
    {
        UnityEngine.Cursor.visible = true;
        StartCoroutine(Wait());
    }

    /// <summary>
    /// After one second, takes the scene's starting quest if it is not already taken (Loc03 gives
    /// Q301, for example). It then saves the scene name with "start". Other scenes add nothing but
    /// still save.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("Enter Location: " + ProfileManager.Instance.GetScene());
        if (ProfileManager.Instance.GetScene() == "Loc02")
        {
            AddNewQuestByID("Q201");
        }
        if (ProfileManager.Instance.GetScene() == "Loc03")
        {
            AddNewQuestByID("Q301");
        }
        if (ProfileManager.Instance.GetScene() == "Loc04")
        {
            AddNewQuestByID("Q404");
        }
        if (ProfileManager.Instance.GetScene() == "Loc05")
        {
            AddNewQuestByID("Q501");
        }
        if (ProfileManager.Instance.GetScene() == "Loc06")
        {
            AddNewQuestByID("Q606");
        }
        if (ProfileManager.Instance.GetScene() == "Loc07")
        {
            AddNewQuestByID("Q704");
        }
        ProfileManager.Instance.SaveString(ProfileManager.Instance.GetScene(), "start");
    }

    /// <summary>
    /// The name must exist in the list, since Find's result is used without a null check. A done
    /// quest returns false without logging. Otherwise the quest must be untaken and its
    /// prerequisite done.
    /// </summary>
    public bool TakeQuest(string questName)
    {
        Debug.Log("Journal: Try to take new quest");
        bool wasTaken = false;
        Quest quest = allQuestsList.Find(x => x.GetQuestName() == questName);
        if(!quest.GetQuestDoneStatus())
        {
            if(!quest.GetQuestTakenStatus())
            {
                if(CheckAllPreviousQuest(quest.GetPreviousQuest()))
                {
                    AddNewQuest(quest);
                    wasTaken = true;
                }
                else
                {
                    Debug.Log("Not all previous quests done");
                    wasTaken = false;
                }
            }
            else
            {
                Debug.Log("Quest already taken");
                wasTaken = false;
            }
        }
        
        return wasTaken;
    }

    public bool HasQuest(string questName)
    {
        if(allQuestsList.Find(x => x.GetQuestName() == questName) != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// An empty id means no prerequisite. Otherwise the id must exist, and only that one quest's
    /// done flag decides the result.
    /// </summary>
    public bool CheckAllPreviousQuest(string questID)
    {
        if(questID == "") return true;
        if(allQuestsList.Find(x => x.GetQuestId() == questID).GetQuestDoneStatus())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void AddNewQuest(Quest quest)
    {
        HintManager.Instance.UpdateHelpTime();
        Debug.Log("Journal: <color=white>Quest Taken. ID:" + quest.GetQuestId() +"</color>");
        quest.SetQuestTakenStatus(true);
        AddQuestItemsToInventory(quest);
        SoundManager.Instance.PlayAudioFile("new_task");
        ProfileManager.Instance.SaveString(quest.GetQuestName() + "Quest", "taken");
    }

    /// <summary>
    /// Skipping taken quests keeps repeated visits to a location from adding the items again.
    /// </summary>
    public void AddNewQuestByID(string id)
    {
        if(!GetQuestTakenStatusByID(id)) AddNewQuest(GetQuestFromJournalByID(id));
    }

    void AddQuestItemsToInventory(Quest quest)
    {
        for(int i = 0; i < quest.GetQuestItemsCount(); i++)
        {
            Inventory.Instance.DisplayCollectable(quest.GetQuestItemName(i), quest.GetQuestInvStatus());
        }
    }

    public bool GetQuestTakenStatusByID(string id)
    {
        return GetQuestFromJournalByID(id).GetQuestTakenStatus();
    }

    public bool GetQuestDoneStatusByID(string id)
    {
        return GetQuestFromJournalByID(id).GetQuestDoneStatus();
    }
    public bool GetQuestDoneStatusBySlot(string slotName)
    {
        return GetQuestFromJournalBySlotName(slotName).GetQuestDoneStatus();
    }
    public string GetQuestInvStatusByName(string questName)
    {
        return GetQuestFromJournalByName(questName).GetQuestInvStatus();
    }

    /// <summary>
    /// Sets the status to "active" and activates each of the quest's items in the Inventory.
    /// Nothing is saved here.
    /// </summary>
    public void SetQuestInvStatus(string id)
    {
        Quest quest = GetQuestFromJournalByID(id);
        quest.SetInvStatus(true);
        for(int i = 0; i < quest.GetQuestItemsCount(); i++)
        {
            Inventory.Instance.ActivateQuestItem(quest.GetQuestItemName(i));
        }
    }

    /// <summary>
    /// Saves under the quest id with "done", while AddNewQuest saves under the name plus "Quest"
    /// with "taken".
    /// </summary>
    public void SetQuestDoneByID(string id)
    {
        HintManager.Instance.UpdateHelpTime();
        GetQuestFromJournalByID(id).SetQuestDoneStatus(true);
        ProfileManager.Instance.SaveString(id, "done");
    }

    public Quest GetQuestFromJournalByID(string questID)
    {
        return allQuestsList.Find(x => x.GetQuestId() == questID);
    }

    public Quest GetQuestFromJournalByName(string questName)
    {
        return allQuestsList.Find(x => x.GetQuestName() == questName);
    }
    /// <summary>
    /// Returns the first quest in list order whose slots contain the name, or null when none does.
    /// </summary>
    public Quest GetQuestFromJournalBySlotName(string slot)
    {
        for(int i = 0; i < allQuestsList.Count; i++)
        {
            for(int j = 0; j < allQuestsList[i].GetQuestSlotsCount(); j++)
            {
                if(allQuestsList[i].GetQuestSlot(j) == slot)
                {
                    return allQuestsList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The slot must belong to some quest. Every entry in the item list that equals the item runs
    /// ActionQuest and the effects, so a name listed twice runs twice.
    /// </summary>
    public bool PlaceItemInTheSlot(string item, string slot, Transform slotGO)
    {
        Debug.Log("Journal: Try to place " + item + " in " + slot);
        bool wasPlaced = false;
        Quest quest = GetQuestFromJournalBySlotName(slot);
        for(int i = 0; i < quest.GetQuestItemsCount(); i++)
        {
            if(item == quest.GetQuestItemName(i))
            {
                ActionQuest(quest.GetQuestId(), item, slot);
                wasPlaced = true;
                CreateSparksFx(slotGO);
                // Runs after ActionQuest, so the smoke appears only if the quest is still not done
                // at that point.
                CreateSecondaryFx(quest.GetQuestId(), slotGO);
            }
        }
        if(wasPlaced) Debug.Log("Journal: <color=white>Placed</color>");
        else
        {
            Debug.Log("Journal: Rejected");
            SoundManager.Instance.PlayAudioFile("task_item_use_wrong");
        }
        return wasPlaced;
    }

    void CreateSparksFx(Transform target)
    {
        GameObject sparks = Instantiate(Resources.Load("FX/SparksFX")) as GameObject;
        // Parenting with worldPositionStays false places the sparks at the slot's origin.
        // Reparenting to the Canvas-tagged object with true keeps that position, so the sparks
        // stay over the slot without being its child.
        sparks.transform.SetParent(target, false);
        sparks.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);
    }

    void CreateSecondaryFx(string questId, Transform target)
    {
        if(!Instance.GetQuestDoneStatusByID(questId))
        {
            GameManager.Instance.CreateSmokeExplode(target);
        }
    }

    /// <summary>
    /// Loc01 also receives the slot name. Scenes not listed here do nothing.
    /// </summary>
    public void ActionQuest(string questID, string item, string slot)
    {
        if(ProfileManager.Instance.GetScene() == "Loc01")
        {
            Loc01QuestImplementation.Instance.ActionQuest(questID, item, slot);
        }

        else if (ProfileManager.Instance.GetScene() == "Loc02")
        {
            Loc02QuestImplementation.Instance.ActionQuest(questID, item);
        }
        
        else if (ProfileManager.Instance.GetScene() == "Loc03")
        {
            Loc03QuestImplementation.Instance.ActionQuest(questID, item);
        }
        
        else if (ProfileManager.Instance.GetScene() == "Loc04")
        {
            Loc04QuestImplementation.Instance.ActionQuest(questID, item);
        }
        
        else if (ProfileManager.Instance.GetScene() == "Loc05")
        {
            Loc05QuestImplementation.Instance.ActionQuest(questID, item);
        }
        
        else if (ProfileManager.Instance.GetScene() == "Loc06")
        {
            Loc06QuestImplementation.Instance.ActionQuest(questID, item);
        }
        
        else if (ProfileManager.Instance.GetScene() == "Loc07")
        {
            Loc07QuestImplementation.Instance.ActionQuest(questID, item);
        }
    }

    /// <summary>
    /// Lists quests whose inventory status is "active" and that are not yet taken.
    /// </summary>
    public List<string> GetCurrentActiveQuestNames()
    {
        List<string> list = new List<string>();
        for(int i = 0; i < allQuestsList.Count; i++)
        {
            if(allQuestsList[i].GetQuestInvStatus() == "active" && !allQuestsList[i].GetQuestTakenStatus())
            {
                list.Add(allQuestsList[i].GetQuestName());
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the first quest, in list order, that is in the current scene, not done, not
    /// automatic, "active" and not taken. Returns "" when no quest matches.
    /// </summary>
    public string GetHintTarget()
    {
        for(int i = 0; i < allQuestsList.Count; i++)
        {
            if(ProfileManager.Instance.GetScene() == allQuestsList[i].GetLocation()
                && !allQuestsList[i].GetQuestDoneStatus()
                && !allQuestsList[i].GetAutomatic()
                && allQuestsList[i].GetQuestInvStatus() == "active"
                && !allQuestsList[i].GetQuestTakenStatus())
            {
                return allQuestsList[i].GetQuestName();
            }
        }
        return "";
    }
}
