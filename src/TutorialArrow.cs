/*
 * Each frame, hides the arrow image while an item is being dragged or held by the gamepad cursor,
 * and shows it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialArrow : MonoBehaviour
{
    public Image image;

    private void Update()
    {
        if (DragHandler.itemBeingDragged != null || GamepadCursor.Instance.itemTaken == true)
        {
            image.enabled = false;
        }
        else
        {
            image.enabled = true;
        }
    }
}
