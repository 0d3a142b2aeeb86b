/*
 * Pointer-event handler that makes the system cursor visible on exit. On enter, it checks the drag
 * state, the window status and whether the parent is a Sublocation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CursorHandChanger : EventTrigger {

    private void ShowCursor() {
		if (DragHandler.itemBeingDragged == null && GameManager.Instance.GetWindowStatus()) {
			if (transform.parent.GetComponent<Sublocation>() != null) {

			}
		}
	}

    public override void OnPointerEnter(PointerEventData data) {
        ShowCursor();
    }

    public override void OnPointerExit(PointerEventData data) {
		Cursor.visible = true;
    }
}
