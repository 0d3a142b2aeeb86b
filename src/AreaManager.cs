/*
 * Holds the inspector-filled object lists for one area. The getters return the live lists, not
 * copies. The two checks report whether any quest object named after an active Journal quest
 * remains, and whether any collectable is still marked available. SetCollectableAvaliableStatus
 * marks collectables as available by item name.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaManager : MonoBehaviour
{
    public List<GameObject> collectables = new List<GameObject>();
    public List<GameObject> questObjects = new List<GameObject>();
    public List<GameObject> areaChangers = new List<GameObject>();
    public List<GameObject> sublocations = new List<GameObject>();

    public List<GameObject> GetCollectables()
    {
        return collectables;
    }

    public List<GameObject> GetQuests()
    {
        return questObjects;
    }

    public List<GameObject> GetAreaChangers()
    {
        return areaChangers;
    }

    public List<GameObject> GetSublocations()
    {
        return sublocations;
    }

    public bool IsActiveQuestOnArea()
    {
        bool found = false;

        // Quest names are compared with GameObject names, so the quest object must be named
        // exactly like its quest.
        List <string> activeQuests = Journal.Instance.GetCurrentActiveQuestNames();

        for (int i = 0; i < activeQuests.Count; i++)
        {
            Debug.Log("Q:"+activeQuests[i]);

            for (int j = 0; j < questObjects.Count; j++)
            {
                // Null entries are skipped; in Unity this includes destroyed objects, so finished
                // quest objects stop counting.
                if (questObjects[j] != null && activeQuests[i] == questObjects[j].name)
                {
                    Debug.Log("<color=yellow>Quest Left: </color>"+ questObjects[j].name);

                    // The loop does not stop at the first match, so every remaining matching quest
                    // object gets logged.
                    found = true;
                }
            }
        }

        return found;
    }

    public bool IsActiveCollectableOnArea()
    {
        bool found = false;
        for (int i = 0; i < collectables.Count; i++)
        {
            // Each non-null entry must have a CollectableItem, because the GetComponent result is
            // used without a check.
            if (collectables[i] != null && collectables[i].GetComponent<CollectableItem>().GetAvalibleStatus() == true)
            {
                found = true;
            }
        }

        return found;
    }

    public void SetCollectableAvaliableStatus(string itemName)
    {
        for (int i = 0; i < collectables.Count; i++)
        {
            // Every collectable with this itemName is marked available, not just the first.
            if (collectables[i] != null && collectables[i].GetComponent<CollectableItem>().itemName == itemName)
            {
                collectables[i].GetComponent<CollectableItem>().SetAvaliableStatus(true);
            }
        }
    }
}
