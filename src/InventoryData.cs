/*
 * A component that only stores an item name and an amount.
 */
using UnityEngine;

public class InventoryData : MonoBehaviour
{
    public string itemName;
    public int amount;
}
