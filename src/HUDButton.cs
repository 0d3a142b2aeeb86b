using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Pairs an inventory item with its HUD button.
/// </summary>
public class HUDButton : MonoBehaviour
{
    public InventoryItem inventoryItem;
    public Button HUDbutton;

    /// <summary>
    /// A constructor on a MonoBehaviour is not how Unity creates components, so fields set here may
    /// not be the ones seen at runtime.
    /// </summary>
    public HUDButton(InventoryItem item, Button button)
    {
        HUDbutton = button;
        inventoryItem = item;
    }

    // Returns HUD inventory button
    public Button GetButton()
    {
        return HUDbutton;
    }

    // Destroy GO of inventory button
    public void DestroyGO()
    {
        Destroy(HUDbutton.gameObject);
    }

    // Returns Game Object of inventory button
    public GameObject ReturnButton()
    {
        return HUDbutton.gameObject;
    }
}
