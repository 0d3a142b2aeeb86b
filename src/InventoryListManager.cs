/*
 * Singleton that builds one window per item from prefabWindow and places it in invList. Windows
 * beyond pageCapacity move to invList2, and the next and back buttons plus two Animator bools
 * switch between the pages. invWindows tracks every window for lookups, and a window is matched by
 * the itemName on its questItem's InventoryWindowItem. collectedItems is a separate list that
 * SelectWindow cycles through to highlight one window at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Two-page side list of item windows: the first page holds up to pageCapacity windows, the
/// overflow moves to the second page.
/// </summary>
public class InventoryListManager : MonoBehaviour
{

    public static InventoryListManager Instance;

    public GameObject prefabWindow;
    public Button nextButton;
    public Button backButton;
    public GameObject invList;
    public GameObject invList2;
    bool status = true;

    /// <summary>
    /// Animator bool parameter names that GoForward and GoBack set in opposite pairs.
    /// </summary>
    const string firstrow = "ShowFirstRow";
    const string secondrow = "ShowSecondRow";

    int collectedItemIndex = 0;
    /// <summary>
    /// Six by default; MoveLeftForMobile lowers it to five.
    /// </summary>
    int pageCapacity = 6;

    /// <summary>
    /// Filled by AddCollectedItemToList. Its order is the order in which SelectWindow cycles.
    /// </summary>
    public List<GameObject> collectedItems = new List<GameObject>();

    List<GameObject> invWindows = new List<GameObject>();
    GameObject tutorialArrow;

    Animator anim;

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
        anim = GetComponent<Animator>();
    }

    void Start()
    {
    }

    void MoveLeftForMobile()
    {
        // Besides lowering the capacity, this shifts the list 30 units left and sets both grids to
        // 80 vertical spacing.
        pageCapacity = 5;
        transform.localPosition = new Vector3(transform.localPosition.x - 30, transform.localPosition.y, transform.localPosition.z);
        invList.GetComponent<GridLayoutGroup>().spacing = new Vector2(0f, 80f);
        invList2.GetComponent<GridLayoutGroup>().spacing = new Vector2(0f, 80f);
    }

    public void CreateItem(InventoryItem item)
    {
        // 1 places the window at the top of the first page and 0 places it at the bottom.
        int pos = 1;//Up or bottom in left column
        GameObject invWindow = Instantiate(prefabWindow) as GameObject;
        invWindow.GetComponent<InventoryWindow>().Init(item);
        // Only "unactive" goes to the bottom. "active" or any other status goes to the top.
        if (item.GetStatus() == "unactive")
        {
            pos = 0;
        }
        invWindows.Add(invWindow);
        SetItemInList(invWindow, pos);
    }

    void SetItemInList(GameObject listObject, int pos)//Up or bottom in left column
    {
        if (pos == 1)
        {
            listObject.transform.SetParent(invList.transform, false);
            // Index 0 puts the window at the top and can push the last child past the capacity,
            // which CheckList then moves.
            listObject.transform.SetSiblingIndex(0);
        }
        else
        {
            listObject.transform.SetParent(invList.transform, false);
            listObject.transform.SetAsLastSibling();
        }
        // One insertion adds at most one child, so a single CheckList move restores the capacity.
        CheckList();
    }

    public IEnumerator SetItemInListPrimary(GameObject listObject, int pos)//Up or bottom in left column
    {
        yield return new WaitForSeconds(1);
        listObject.transform.SetParent(invList.transform, false);
        listObject.transform.SetSiblingIndex(0);
        while (invList.transform.childCount > pageCapacity)
        {
            CheckList();
        }
    }

    void CheckList()
    {
        if (invList.transform.childCount > pageCapacity)
        {
            // The child at index pageCapacity is the first window past the page. With capacity 6
            // that is the seventh child, and SetParent appends it to the end of the second page.
            invList.transform.GetChild(pageCapacity).SetParent(invList2.transform, false);
            // ShowButtons calls GoBack first, so an overflow also returns the view to the first
            // page and plays the page sound.
            ShowButtons(true);
        }
    }

    public void ActivateInventoryWindow(string itemName)
    {
        GameObject activatedWindow = GetInventoryWindowByItemName(itemName);
        if (activatedWindow != null)
        {
            // Re-inserting an existing window moves it to the top of the first page.
            SetItemInList(activatedWindow, 1);//Up in left column
            // Windows flagged mg get a green question mark; all others are tinted red.
            if (activatedWindow.GetComponent<InventoryWindow>().mg)
            {
                activatedWindow.GetComponent<InventoryWindow>().MakeQuestmarkGreen();
            }
            else
            {
                activatedWindow.GetComponent<InventoryWindow>().SetColor(Color.red);
            }
        }
    }

    public void RemoveItem(string itemName)
    {
        GameObject removedWindow = GetInventoryWindowByItemName(itemName);
        if (removedWindow != null)
        {
            // The window leaves both tracking lists before its DestroyQuest call.
            RemoveCollectedItemFromList(itemName);
            RemoveFromList(itemName);
            removedWindow.GetComponent<InventoryWindow>().DestroyQuest();
            // If the first page has room (capacity or fewer children) and the second page is not
            // empty, the first window of the second page moves to the end of the first page. The
            // buttons hide once the second page is empty.
            if (invList.transform.childCount < pageCapacity + 1 && invList2.transform.childCount > 0)
            {
                invList2.transform.GetChild(0).SetParent(invList.transform);
                if (invList2.transform.childCount < 1)
                {
                    ShowButtons(false);
                }
            }
        }
    }

    void RemoveFromList(string itemName)
    {
        for (int i = 0; i < invWindows.Count; i++)
        {
            if (invWindows[i].GetComponent<InventoryWindow>().questItem.GetComponent<InventoryWindowItem>().itemName == itemName)
            {
                invWindows.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Copies the item's current amount into its window; does nothing when the item has no window.
    /// </summary>
    public void UpdateSearchItem(InventoryItem item)
    {
        GameObject updateWindow = GetInventoryWindowByItemName(item.GetItemName());
        if (updateWindow != null)
        {
            updateWindow.GetComponent<InventoryWindow>().SetAmount(item.GetAmount());
        }
    }

    /// <summary>
    /// Returns the first tracked window whose item name matches, or null.
    /// </summary>
    public GameObject GetInventoryWindowByItemName(string itemName)
    {
        for (int i = 0; i < invWindows.Count; i++)
        {
            if (invWindows[i].GetComponent<InventoryWindow>().questItem.GetComponent<InventoryWindowItem>().itemName == itemName)
            {
                return invWindows[i];
            }
        }
        return null;
    }

    void ClearLists()
    {
        for (int i = 0; i < invList.transform.childCount; i++)
        {
            invList.transform.GetChild(i).GetComponent<InventoryWindow>().DestroyQuest();
        }
        for (int i = 0; i < invList2.transform.childCount; i++)
        {
            invList2.transform.GetChild(i).GetComponent<InventoryWindow>().DestroyQuest();
        }
    }

    public void ShowButtons(bool buttonStatus)
    {
        // Calling GoBack first returns the view to the first page whenever the buttons are shown
        // or hidden.
        GoBack();
        nextButton.gameObject.SetActive(buttonStatus);
        backButton.gameObject.SetActive(buttonStatus);
    }

    public void GoForward()
    {
        SoundManager.Instance.PlayAudioFile("change_inventory_column");
        // status is never reassigned in this class and stays true, so GoForward sets the
        // second-row bool and clears the first, and GoBack does the reverse.
        anim.SetBool(secondrow, status);
        anim.SetBool(firstrow, !status);
    }

    public void GoBack()
    {
        SoundManager.Instance.PlayAudioFile("change_inventory_column");
        anim.SetBool(secondrow, !status);
        anim.SetBool(firstrow, status);
    }

    public void LoadTutorialArrow()
    {
        // Only one arrow exists at a time. The gamepad flag chooses which prefab is loaded, and
        // passing true to SetParent keeps its world position.
        if (tutorialArrow == null)
        {
            if (GamepadManager.Instance.gamepadExist)
            {
                tutorialArrow = Instantiate(Resources.Load("Prefabs/TutorialRBButton")) as GameObject;                
            }
            else
            {
                tutorialArrow = Instantiate(Resources.Load("Prefabs/TutorialArrow")) as GameObject;
            }
            tutorialArrow.transform.SetParent(invList.transform, true);
        }
    }

    public void DestroyTutorialArrow()
    {
        Destroy(tutorialArrow);
    }

    public void SetItemHintImage(string itemName, string hintName)
    {
        // A missing window makes the lookup return null. The catch logs that case instead of
        // letting the exception escape.
        try
        {
            GetInventoryWindowByItemName(itemName).GetComponent<InventoryWindow>().SetItemHintImage(hintName);
        }
        catch (NullReferenceException e)
        {
            Debug.LogError("Null " + e.Message);
        }
    }

    public void ShowAllHints(bool value)
    {
        // The second page is only visited when the first page has children.
        if (invList.transform.childCount > 0)
        {
            for (int i = 0; i < invList.transform.childCount; i++)
            {
                invList.transform.GetChild(i).GetComponent<InventoryWindow>().ShowHint(value);
            }
            for (int i = 0; i < invList2.transform.childCount; i++)
            {
                invList2.transform.GetChild(i).GetComponent<InventoryWindow>().ShowHint(value);
            }
        }
    }

    /// <summary>
    /// Highlights the window at the current index and then, when right is true, advances the index
    /// with wrap-around. Example with three entries: index 2 goes to 3 and wraps to 0. Passing
    /// false re-highlights the same window without moving the index.
    /// </summary>
    public void SelectWindow(bool right)
    {
        DeselectWindows();
        if (collectedItems.Count > 0)
        {
            collectedItems[collectedItemIndex].GetComponent<InventoryWindow>().SelectWindow(true);
        }

        if (right)
        {
            collectedItemIndex++;
            if (collectedItemIndex >= collectedItems.Count)
            {
                collectedItemIndex = 0;
            }
        }
    }

    public void DeselectWindows()
    {
        if (collectedItems.Count > 0)
        {
            for (int i = 0; i < collectedItems.Count; i++)
            {
                // Entries without an InventoryWindow component are skipped.
                if (collectedItems[i].GetComponent<InventoryWindow>() != null)
                {
                    collectedItems[i].GetComponent<InventoryWindow>().SelectWindow(false);
                }
            }
        }
    }

    public void ResetCollectedItemIndex()
    {
        // Makes the next SelectWindow start from the first collected window.
        collectedItemIndex = 0;
    }

    public void AddCollectedItemToList(GameObject collectedItem)
    {
        collectedItems.Add(collectedItem);
    }

    public void RemoveCollectedItemFromList(string itemName)
    {
        // Matched the same way as the window lookup, by the item name on the questItem's
        // InventoryWindowItem.
        for (int i = 0; i < collectedItems.Count; i++)
        {
            if (collectedItems[i].GetComponent<InventoryWindow>().questItem.GetComponent<InventoryWindowItem>().itemName == itemName)
            {
                collectedItems.RemoveAt(i);
            }
        }
    }

}
