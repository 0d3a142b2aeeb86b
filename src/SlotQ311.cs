/*
 * Forwards items given to this object to quest Q311 through Journal.ActionQuest, passing the item
 * name and this object's name. It accepts an item by a mouse drop, by a click while an item is
 * being dragged, or by gamepad. Each path catches and logs exceptions instead of letting them
 * escape.
 */
using System;
using UnityEngine;

public class SlotQ311 : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.IDropHandler
{
    void Start()
    {
        // The component is added at runtime, so the object needs no CursorGearChanger set up
        // beforehand.
        gameObject.AddComponent<CursorGearChanger>();
    }
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) // IPointerClickHandler
    {
        try
        {
            GameObject droppedItem = DragHandler.itemBeingDragged;

            if (droppedItem != null)
            {
                string itemName = droppedItem.GetComponent<InventoryWindowItem>().itemName;
                Debug.Log("OnDrop: " + itemName);
                Journal.Instance.ActionQuest("Q311", itemName, gameObject.name);
                // Only the click path resets the dragged item afterwards; the drop and gamepad
                // paths do not call CheckAndReset.
                droppedItem.GetComponent<DragHandler>().CheckAndReset();
            }
        }
        catch (Exception except)
        {
            Debug.Log("Slot Error:" + except.Message + ". Slot Name: " + gameObject.name);
        }
    }

    public void OnDrop(UnityEngine.EventSystems.PointerEventData eventData) // IDropHandler
    {
        try
        {
            // With nothing being dragged this line throws, and the handler below only logs the
            // exception.
            string itemName = DragHandler.itemBeingDragged.GetComponent<InventoryWindowItem>().itemName;
            Debug.Log("OnDrop: " + itemName);
            Journal.Instance.ActionQuest("Q311", itemName, gameObject.name);
        }
        catch (Exception except)
        {
            Debug.Log("Slot Error:" + except.Message);
        }
    }

    public void OnDropByGamepad(string itemName)
    {
        try
        {
            Debug.Log("OnDrop: " + itemName);
            Journal.Instance.ActionQuest("Q311", itemName, gameObject.name);
        }
        catch (Exception except)
        {
            Debug.Log("Slot Error:" + except.Message);
        }
    }
}
