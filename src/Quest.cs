/*
 * Serializable data record for a quest. CreateQuest fills it once, and the getters read it
 * afterwards. Only the taken, done and inventory status change after creation.
 */
using UnityEngine;

[System.Serializable]
public class Quest
{
    private string id;
    private string questName;
    private string[] questItems;
    private string location;
    private bool takenStatus;
    private bool doneStatus;
    /// <summary>
    /// Stored as the string "active" or "unactive", which other code compares by value.
    /// </summary>
    private string invStatus;
    private bool automatic;
    /// <summary>
    /// A single previous-quest id. Journal.CheckAllPreviousQuest treats an empty string as no
    /// prerequisite.
    /// </summary>
    private string questPrev;
    /// <summary>
    /// Slot names are matched against slot GameObject names by
    /// Journal.GetQuestFromJournalBySlotName.
    /// </summary>
    private string[] slots;

    /// <summary>
    /// Note that the done status comes before the taken status in the parameter list. The arrays
    /// are stored by reference, so later changes to them show up here.
    /// </summary>
    public void CreateQuest(string xmlId, string xmlQuestName, string[] xmlSearchItems, string xmlLocation, bool xmlDoneStatus, bool xmlTakenStatus, string xmlInvStatus, bool xmlAutomatic, string xmlQuestPrev, string[] xmlSlots)
    {
        id = xmlId;
        questName = xmlQuestName;
        questItems = xmlSearchItems;
        location = xmlLocation;
        doneStatus = xmlDoneStatus;
        takenStatus = xmlTakenStatus;
        invStatus = xmlInvStatus;
        automatic = xmlAutomatic;
        questPrev = xmlQuestPrev;
        slots = xmlSlots;
    }

    public string GetQuestId()
    {
        return id;
    }

    public string GetQuestName()
    {
        return questName;
    }

    public int GetQuestItemsCount()
    {
        return questItems.Length;
    }

    /// <summary>
    /// The index must be below GetQuestItemsCount, or the array access throws
    /// IndexOutOfRangeException.
    /// </summary>
    public string GetQuestItemName(int number)
    {
        return questItems[number];
    }

    public string GetLocation()
    {
        return location;
    }

    public bool GetQuestTakenStatus()
    {
        return takenStatus;
    }

    public bool GetQuestDoneStatus()
    {
        return doneStatus;
    }

    public void SetQuestTakenStatus(bool s)
    {
        takenStatus = s;
    }

    public void SetQuestDoneStatus(bool s)
    {
        doneStatus = s;
    }

    public string GetQuestInvStatus()
    {
        return invStatus;
    }

    /// <summary>
    /// True stores "active" and false stores "unactive".
    /// </summary>
    public void SetInvStatus(bool s)
    {
        if(s)
        {
            invStatus = "active";
        }
        else
        {
            invStatus = "unactive";
        }
    }

    public bool GetAutomatic()
    {
        return automatic;
    }

    public int GetQuestSlotsCount()
    {
        return slots.Length;
    }

    public string GetQuestSlot(int number)
    {
        return slots[number];
    }

    public string GetPreviousQuest()
    {
        return questPrev;
    }

    public void ShowItems()
    {
        for(int i = 0; i < questItems.Length; i++)
        {
            Debug.Log("id: " + questItems[i]);
        }
    }
}
