/*
 * Toggles a group of button objects and one inventory object on and off from UI calls, and can
 * deactivate its own object. Both flags start true, so the first call to each toggle hides its
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraPanel : MonoBehaviour
{
    public GameObject[] buttons;
    public GameObject inventory;

    bool buttonsStatus = true;
    bool inventoryStatus = true;

    public void HideButtons()
    {
        buttonsStatus = !buttonsStatus;
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(buttonsStatus);
        }
    }

    public void HideInventory()
    {
        inventoryStatus = !inventoryStatus;
        inventory.SetActive(inventoryStatus);
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
}
