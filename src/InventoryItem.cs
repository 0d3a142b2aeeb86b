/*
 * Serializable record of one item's state: id, name, translation, hint, current and total amount,
 * return-after-drop, collected and taken flags, status text, location and quest id. CreateItem
 * fills every field at once, and the remaining members read or change single fields. The status is
 * free text. The bool overload of SetStatus writes "active" or "unactive", and Inventory and
 * InventoryListManager compare the status against those literals.
 */
using UnityEngine;
using System;

[System.Serializable]
public class InventoryItem
{
    string id;
    string itemName;
    string translate;
    string hint;
    int amount;
    int totalAmount;
    bool returnAfterDrop;
    bool collected;
    bool takenStatus;
    string status;
    string location;
    string questID;

    /// <summary>
    /// The parameter order differs from the field order: the total amount comes before
    /// returnAfterDrop, and the current amount follows it, so callers must match this order.
    /// </summary>
    public void CreateItem(string xmlId, string xmlName, string xmlTranslate, string tempHint, int xmlTotalAmount, bool XMLreturnAfterDrop, int xmlAmount, 
        bool xmlCollected, bool xmlTakenStatus, string xmlStatus, string xmlLocation, string xmlQuestID)
    {
        id = xmlId;
        itemName = xmlName;
        translate = xmlTranslate;
        hint = tempHint;
        amount = xmlAmount;
        totalAmount = xmlTotalAmount;
        returnAfterDrop = XMLreturnAfterDrop;
        collected = xmlCollected;
        takenStatus = xmlTakenStatus;
        status = xmlStatus;
        location = xmlLocation;
        questID = xmlQuestID;
    }

    public string GetItemId()
    {
        return id;
    }

    public string GetItemName()
    {
        return itemName;
    }

    public string GetTranslate()
    {
        return translate;
    }

    public string GetHint()
    {
        return hint;
    }

    public void SetHint(string value)
    {
        hint = value;
    }

    public void SetAmount(int tempAmount)
    {
        amount = tempAmount;
    }

    public int GetAmount()
    {
        return amount;
    }

    public bool GetTakenStatus()
    {
        return takenStatus;
    }

    public bool GetCollectedStatus()
    {
        return collected;
    }

    public bool GetReturnAfterDropStatus()
    {
        return returnAfterDrop;
    }

    public void SetCollectedStatus(bool value)
    {
        collected = value;
    }

    public void SetTakenStatus(bool value)
    {
        takenStatus = value;
    }

    public string GetStatus()
    {
        return status;
    }

    /// <summary>
    /// Writes exactly the literals that Inventory.GetCurrentActiveItems and
    /// InventoryListManager.CreateItem test for.
    /// </summary>
    public void SetStatus(bool s)
    {
        if (s)
        {
            status = "active";
        }
        else
        {
            status = "unactive";
        }
    }

    public void SetStatus(string tempstatus)
    {
        // Stored unchecked. Any other value is left out of the active list, and CreateItem places
        // it at the top, the same as "active".
        status = tempstatus;
    }

    public int GetTotalAmount()
    {
        return totalAmount;
    }

    public string GetLocation()
    {
        return location;
    }

    public string GetQuestID()
    {
        return questID;
    }

    /// <summary>
    /// Not capped at totalAmount and does not touch the collected flag; Inventory.TakeCollectable
    /// uses SetAmount with its own check instead.
    /// </summary>
    public void IncrementAmount()
    {
        amount++;
    }
}
