/*
 * Drop target for a lift that serves two quests. The item ci_5_card goes to slot Q506_Lift,
 * ci_block goes to Q504_Lift, and any other item is ignored without calling the Journal. The same
 * mapping handles a gamepad drop by name, a click while an item is being dragged, and a pointer
 * drop. Exceptions in the click and pointer-drop handlers are logged and swallowed.
 */
using UIntro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Loc05LiftSlot: MonoBehaviour, IPointerClickHandler, IDropHandler
{
    /// <summary>
    /// This component is added at start and never removed here, whether or not a placement
    /// succeeds.
    /// </summary>
    void Start()
    {
        gameObject.AddComponent<CursorGearChanger>();
    }

    public void OnDropByGamepad(string itemName)
    {
        Debug.Log("OnDrop: " + itemName);
        if(itemName == "ci_5_card")
        {
            Journal.Instance.PlaceItemInTheSlot(itemName, "Q506_Lift", gameObject.transform);    
        }
        else if(itemName == "ci_block")
        {
            Journal.Instance.PlaceItemInTheSlot(itemName, "Q504_Lift", gameObject.transform);
        }
    }

    /// <summary>
    /// The click path calls CheckAndReset on the dragged item after any attempt, even for an
    /// unknown item, and the drop paths do not.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        try
        { 
            GameObject item = DragHandler.itemBeingDragged;
            if (item != null)
            {
                string itemName = item.GetComponent<InventoryWindowItem>().itemName;
                Debug.Log("OnDrop: " + itemName);
                if(itemName == "ci_5_card")
                {
                    Journal.Instance.PlaceItemInTheSlot(itemName, "Q506_Lift", gameObject.transform);    
                }
                else if(itemName == "ci_block")
                {
                    Journal.Instance.PlaceItemInTheSlot(itemName, "Q504_Lift", gameObject.transform);
                }
                item.GetComponent<DragHandler>().CheckAndReset();
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Slot Error:" + e.Message + ". Slot Name: " + gameObject.name);
        }
    }

    /// <summary>
    /// A null itemBeingDragged throws here, and the catch below logs it.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        try
        { 
            string itemName = DragHandler.itemBeingDragged.GetComponent<InventoryWindowItem>().itemName;
            Debug.Log("OnDrop: " + itemName);
            if(itemName == "ci_5_card")
            {
                Journal.Instance.PlaceItemInTheSlot(itemName, "Q506_Lift", gameObject.transform);    
            }
            else if(itemName == "ci_block")
            {
                Journal.Instance.PlaceItemInTheSlot(itemName, "Q504_Lift", gameObject.transform);
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Slot Error:" + e.Message);
        }
    }
}
