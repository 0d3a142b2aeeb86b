/*
 * Persistent singleton for game data. GetQuestList and GetItemList create a new parser on every
 * call and return its result, so each call parses again. The areas list is only cleared by
 * LoadData and returned by GetAreaInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataHolder : MonoBehaviour
{
    public static DataHolder Instance = null;

    private List<AreaInfo> areas = new List<AreaInfo>();

    void Awake()
    {
        if (Instance == null)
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

    public void LoadData()
    {
        // GetAreaInfo returns this same list instance, so callers already holding it see the
        // clearing.
        areas.Clear();
    }

    public List<Quest> GetQuestList()
    {
        QuestsParser qParcer = new QuestsParser();
        return qParcer.ParseQuests();
    }

    public List<InventoryItem> GetItemList()
    {
        InventoryItemsParser iParcer = new InventoryItemsParser();
        return iParcer.ParseInventoryItems();
    }

    public List<AreaInfo> GetAreaInfo()
    {
        return areas;
    }
}
