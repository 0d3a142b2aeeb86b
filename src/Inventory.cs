/*
 * Persistent singleton that holds the InventoryItem records, loaded from the profile save or from
 * DataHolder's defaults. DisplayCollectable marks an item taken and has InventoryListManager
 * create its window. TakeCollectable then counts pieces of a taken item until its amount reaches
 * the total, updating the window each time. Before counting, CheckExtraOperation runs per-name
 * side effects, including coroutines that wait 0.5 s and then swap a pair of items for a combined
 * one. Load must run before anything else reads allItemsList, and lookups are linear searches by
 * name or id.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Inventory : MonoBehaviour
{

    public static Inventory Instance;

    /// <summary>
    /// Null until Load assigns it, so every method that walks it depends on Load having run.
    /// </summary>
    List<InventoryItem> allItemsList;

    public List<AreaManager> areaManagers;

    /// <summary>
    /// Loaded from profile keys and set again when unlocking, so each of these achievements unlocks
    /// only once per profile.
    /// </summary>
    bool achievement12 = false;
    bool achievement20 = false;

    /// <summary>
    /// Working counters for the three combine coroutines.
    /// </summary>
    int checkHook;
    int checkBottle;
    int checkBrum;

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
        // Survives scene loads, so the item list and flags carry over between scenes.
        DontDestroyOnLoad(gameObject);
    }

    public void Load()
    {
        Debug.Log("<color=cyan>LOAD Items</color>");
        // The "saved" key decides between the saved item state and the default list.
        if (ProfileManager.Instance.HasKey("saved"))
        {
            allItemsList = ProfileManager.Instance.GetInventoryItems();
        }
        else
        {
            allItemsList = DataHolder.Instance.GetItemList();
        }
        achievement12 = ProfileManager.Instance.HasKey("aTutorial_12");
        achievement20 = ProfileManager.Instance.HasKey("aTutorial_20");
    }

    public List<InventoryItem> GetItemList()
    {
        return allItemsList;
    }

    /// <summary>
    /// Returns the name of every item whose taken status is set, in list order.
    /// </summary>
    public List<string> GetCurrentSearchItemNames()
    {
        List<string> searchItems = new List<string>();
        for (int i = 0; i < allItemsList.Count; i++)
        {
            if (allItemsList[i].GetTakenStatus())
            {
                searchItems.Add(allItemsList[i].GetItemName());
            }
        }
        return searchItems;
    }

    /// <summary>
    /// Creates one window for each taken item through InventoryListManager; items that are not
    /// taken get no window.
    /// </summary>
    public void DisplayAllSavedItems()
    {
        for (int i = 0; i < allItemsList.Count; i++)
        {
            if (allItemsList[i].GetTakenStatus())
            {
                DisplaySavedItem(allItemsList[i]);
            }
        }
    }

    /// <summary>
    /// Clears only the taken flags; amounts, collected flags and status strings stay as they are.
    /// </summary>
    public void ResetItems()
    {
        for (int i = 0; i < allItemsList.Count; i++)
        {
            allItemsList[i].SetTakenStatus(false);
        }
    }

    void DisplaySavedItem(InventoryItem item)
    {
        InventoryListManager.Instance.CreateItem(item);
    }

    public void DisplayCollectable(string itemName, string questStatus)
    {
        InventoryItem givenItem = GetInventoryItemByName(itemName);
        Debug.Log("Inventory: Show " + itemName);
        // Status is set before CreateItem runs, because CreateItem reads it to place the window at
        // the top or the bottom.
        if (questStatus == "active")
        {
            givenItem.SetStatus(true);
        }
        givenItem.SetTakenStatus(true);
        InventoryListManager.Instance.CreateItem(givenItem);
    }

    void ActivateCollectableOnArea(string itemName)
    {
        for (int i = 0; i < areaManagers.Count; i++)
        {
            areaManagers[i].SetCollectableAvaliableStatus(itemName);
        }
    }

    /// <summary>
    /// Returns the first item with a matching id, or null when none matches.
    /// </summary>
    public InventoryItem GetInventoryItemById(string id)
    {
        for (int i = 0; i < allItemsList.Count; i++)
        {
            if (allItemsList[i].GetItemId() == id)
            {
                return allItemsList[i];
            }
        }
        return null;
    }

    public InventoryItem GetInventoryItemByName(string itemName)
    {
        foreach (InventoryItem item in allItemsList)
        {
            if (item.GetItemName() == itemName)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Changes the hint on every item with that name, whereas the name lookup stops at the first
    /// match.
    /// </summary>
    public void ChangeHintImage(string nameOfItem, string nameOfHint)
    {
        for (int i = 0; i < allItemsList.Count; i++)
        {
            if (allItemsList[i].GetItemName() == nameOfItem)
            {
                allItemsList[i].SetHint(nameOfHint);
            }
        }
    }

    /// <summary>
    /// Returns true only when it counts a piece: the name is known, the item is taken and it is not
    /// yet collected. An untaken item plays the reject sound and returns false. A taken item that
    /// is already collected returns false without a sound.
    /// </summary>
    public bool TakeCollectable(string collectable)
    {
        InventoryItem givenItem = GetInventoryItemByName(collectable);
        if (givenItem == null)
        {
            return false;
        }
        if (givenItem.GetTakenStatus())
        {

            if (!givenItem.GetCollectedStatus())
            {
                // Side effects run before the amount changes. The coroutines they start act 0.5 s
                // later.
                CheckExtraOperation(collectable);

                SoundManager.Instance.PlayAudioFile("item_collect_sound");
                givenItem.SetAmount(givenItem.GetAmount() + 1);
                // Example: with totalAmount 3 and amount 2, the amount becomes 3 and collected is
                // set, so the next call returns false.
                if (givenItem.GetAmount() == givenItem.GetTotalAmount())
                {
                    Debug.Log("Inventory: <color=yellow> Collected. Name: " + givenItem.GetItemName() + "</color>");
                    givenItem.SetCollectedStatus(true);
                }
                InventoryListManager.Instance.UpdateSearchItem(givenItem);
                return true;
            }
        }
        else
        {
            SoundManager.Instance.PlayAudioFile("item_reject_sound");
        }
        return false;
    }

    /// <summary>
    /// The window is removed first, then the taken flag is cleared. The name has to exist in the
    /// list.
    /// </summary>
    public void RemoveItem(string itemName)
    {
        Debug.Log("Inventory: Remove " + itemName);
        InventoryListManager.Instance.RemoveItem(itemName);
        GetInventoryItemByName(itemName).SetTakenStatus(false);
    }

    public void ActivateQuestItem(string itemName)
    {
        InventoryItem givenItem = GetInventoryItemByName(itemName);
        givenItem.SetStatus(true);
        InventoryListManager.Instance.ActivateInventoryWindow(itemName);
    }

    /// <summary>
    /// Checks only the taken flag; isInventoryContainsItemAndCollected also requires the collected
    /// flag.
    /// </summary>
    public bool isInventoryContainsItem(string itemName)
    {
        return GetInventoryItemByName(itemName).GetTakenStatus();
    }

    public bool isInventoryContainsItemAndCollected(string itemName)
    {
        return (GetInventoryItemByName(itemName).GetTakenStatus() && GetInventoryItemByName(itemName).GetCollectedStatus());
    }

    public List<string> GetCurrentActiveItems()
    {
        List<string> activeItems = new List<string>();
        for (int i = 0; i < allItemsList.Count; i++)
        {
            // Compares against the same "active" literal that InventoryItem.SetStatus(true)
            // writes.
            if (allItemsList[i].GetStatus() == "active")
            {
                activeItems.Add(allItemsList[i].GetItemName());
            }
        }
        return activeItems;
    }

    /// <summary>
    /// Returns the first item, in list order, that is in the current profile scene, is not one of
    /// the excluded names, is active, is not collected and is taken. Returns an empty string when
    /// no item passes every check.
    /// </summary>
    public string GetHintTarget()
    {
        for (int i = 0; i < allItemsList.Count; i++)
        {
            if (ProfileManager.Instance.GetScene() == allItemsList[i].GetLocation())
            {
                if (allItemsList[i].GetItemName() != "ci_berrie" &&
                    allItemsList[i].GetItemName() != "ci_berrie2" &&
                    allItemsList[i].GetItemName() != "ci_berrie3" &&
                    allItemsList[i].GetItemName() != "ci_berrie4" &&
                    allItemsList[i].GetItemName() != "ci_berrie5" &&
                    allItemsList[i].GetItemName() != "ci_berrie6" &&
                    allItemsList[i].GetItemName() != "ci_7_berrie")
                {
                    if (allItemsList[i].GetStatus() == "active")
                    {
                        if (!allItemsList[i].GetCollectedStatus())
                        {
                            if (allItemsList[i].GetTakenStatus())
                            {
                                Debug.Log("target: " + allItemsList[i].GetItemName());
                                return allItemsList[i].GetItemName();
                            }
                        }
                    }
                }
            }
        }
        return "";
    }

    /// <summary>
    /// Each check is independent and exact, so a name triggers only the branch that lists it.
    /// </summary>
    void CheckExtraOperation(string collectable)
    {
        if (collectable == "ci_nail")
        {
            Loc01Tutorial.Instance.TakeNail();
        }

        if (collectable == "ci_point")
        {
            Loc01Tutorial.Instance.TakePointerArrow();
        }

        if (collectable == "ci_coin")
        {
            if (!achievement12)
            {
                // The in-memory flag and the profile key are both set, so collecting the item
                // again skips the unlock.
                achievement12 = true;
                ProfileManager.Instance.SaveString("aTutorial_12", "Done");
                AchievementManager.Instance.UnlockAchievement("ACH_12");
            }
        }

        if (collectable == "ci_7_hammer")
        {
            if (!achievement20)
            {
                achievement20 = true;
                ProfileManager.Instance.SaveString("aTutorial_20", "Done");
                AchievementManager.Instance.UnlockAchievement("ACH_20");
            }
        }

        if (collectable == "ci_plug")
        {
            Loc01APointer.Instance.ShowPointerToB();
        }

        // Either part starts the check. Only the run that finds both profile keys performs the
        // merge.
        if (collectable == "ci_hook" || collectable == "ci_stick")
        {
            StartCoroutine(TakeHookstick());
        }

        if (collectable == "ci_drop" || collectable == "ci_bottle")
        {
            StartCoroutine(TakeWaterBottle());
        }

        if (collectable == "ci_safe_key")
        {
            Destroy(GameObject.FindGameObjectWithTag("SunRaysEffect"));
        }

        if (collectable == "ci_6_brum_part" || collectable == "ci_6_stick")
        {
            StartCoroutine(TakeBrum());
        }
    }

    IEnumerator TakeWaterBottle()
    {
        yield return new WaitForSeconds(0.5f);
        // The counter lives in the profile's loc02 state and persists between runs. Example: a
        // pickup that raises it from 7 to 8 passes the > 7 test and triggers the swap.
        checkBottle = ProfileManager.Instance.loc02States.Q206Counter;
        checkBottle++;
        ProfileManager.Instance.loc02States.Q206Counter = checkBottle;
        if (checkBottle > 7)
        {
            Journal.Instance.AddNewQuestByID("Q206c");
            RemoveItem("ci_drop");
            RemoveItem("ci_bottle");
            checkBottle = 0;
            // This only counts if ci_bottle_full is already taken. Otherwise TakeCollectable plays
            // the reject sound and returns false.
            TakeCollectable("ci_bottle_full");
        }
    }

    IEnumerator TakeHookstick()
    {
        yield return new WaitForSeconds(0.5f);
        // The count starts from zero on each run and checks profile keys named after the items
        // rather than the inventory list.
        checkHook = 0;
        if (ProfileManager.Instance.HasKey("ci_hook")) { checkHook++; }
        if (ProfileManager.Instance.HasKey("ci_stick")) { checkHook++; }
        if (checkHook == 2)
        {
            Journal.Instance.AddNewQuestByID("Q107b");
            Journal.Instance.SetQuestDoneByID("Q107");
            RemoveItem("ci_hook");
            RemoveItem("ci_stick");
            // Like the bottle swap, the combined item only counts if it is already marked taken.
            TakeCollectable("hookstick");
        }
    }

    IEnumerator TakeBrum()
    {
        yield return new WaitForSeconds(0.5f);
        // Same pattern as TakeHookstick, for the other pair of items and their quest IDs.
        checkBrum = 0;
        if (ProfileManager.Instance.HasKey("ci_6_brum_part")) { checkBrum++; }
        if (ProfileManager.Instance.HasKey("ci_6_stick")) { checkBrum++; }
        if (checkBrum == 2)
        {
            Journal.Instance.AddNewQuestByID("Q613");
            Journal.Instance.SetQuestDoneByID("Q612");
            RemoveItem("ci_6_brum_part");
            RemoveItem("ci_6_stick");
            TakeCollectable("ci_brum");
        }
    }
}
