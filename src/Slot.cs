/*
 * Generic drop target whose GameObject name is the slot name passed to Journal.PlaceItemInTheSlot.
 * Items arrive by pointer drop, by a click while an item is being dragged, or by name through
 * OnDrop(string). A successful placement destroys the CursorGearChanger added in Start. Exceptions
 * inside the handlers are logged and swallowed.
 */
using UIntro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Slot : MonoBehaviour, IPointerClickHandler, IDropHandler
{
    void Start()
    {
        gameObject.AddComponent<CursorGearChanger>();
        AddBoxCollider2D();
    }

    /// <summary>
    /// Makes the collider at least 70 by 70. A sizeDelta of 40 by 120 gives 70 by 120. The final
    /// assignment also resizes a collider that already existed.
    /// </summary>
    void AddBoxCollider2D()
    {
        float sizeX = 0;
        float sizeY = 0;
        
        if(gameObject.GetComponent<BoxCollider2D>() == null)
        {
            gameObject.AddComponent<BoxCollider2D>();
            gameObject.GetComponent<BoxCollider2D>().size = gameObject.GetComponent<Image>().rectTransform.sizeDelta;
        }
        
        if(gameObject.GetComponent<Image>().rectTransform.sizeDelta.x < 70)
        {
            sizeX = 70;
        }
        else
        {
            sizeX = gameObject.GetComponent<Image>().rectTransform.sizeDelta.x;
        }
        if(gameObject.GetComponent<Image>().rectTransform.sizeDelta.y < 70)
        {
            sizeY = 70;
        }
        else
        {
            sizeY = gameObject.GetComponent<Image>().rectTransform.sizeDelta.y;
        }
        
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(sizeX, sizeY);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        try
        { 
            GameObject item = DragHandler.itemBeingDragged;
            if (item != null)
            {
                string itemName = item.GetComponent<InventoryWindowItem>().itemName;
                Debug.Log("OnDrop: " + itemName);
                if (Journal.Instance.PlaceItemInTheSlot(itemName, gameObject.name, gameObject.transform))
                {
                    Destroy(GetComponent<CursorGearChanger>());
                }
                // Resets the dragged item after any attempt, placed or not.
                item.GetComponent<DragHandler>().CheckAndReset();
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Slot Error:" + e.Message + ". Slot Name: " + gameObject.name);
        }
    }

    /// <summary>
    /// Overload for callers that pass the item name directly. It does not reset any drag state.
    /// </summary>
    public void OnDrop(string itemName)
    {
        try
        { 
            Debug.Log("OnDrop: " + itemName);
            if (Journal.Instance.PlaceItemInTheSlot(itemName, gameObject.name, gameObject.transform))
            {
                Destroy(GetComponent<CursorGearChanger>());
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Slot Error:" + e.Message);
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        try
        { 
            // A null itemBeingDragged throws here, and the catch below logs it.
            string itemName = DragHandler.itemBeingDragged.GetComponent<InventoryWindowItem>().itemName;
            Debug.Log("OnDrop: " + itemName);
            if (Journal.Instance.PlaceItemInTheSlot(itemName, gameObject.name, gameObject.transform))
            {
                Destroy(GetComponent<CursorGearChanger>());
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Slot Error:" + e.Message);
        }
    }
}
