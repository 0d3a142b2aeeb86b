using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the transition cursor on hover of an area exit; while a window is open, only for objects
/// whose parent has a Sublocation.
/// </summary>
public class CursorTransitionChanger : EventTrigger {

    private void ShowCursor() {

		// Nothing changes while an item is dragged, so the drag cursor stays.
		if (DragHandler.itemBeingDragged == null) {
			if (!GameManager.Instance.GetWindowStatus()) {
				CursorManager.Instance.ShowTransitionCursor();
			}
			else {
				if (transform.parent.GetComponent<Sublocation>() != null) {
					CursorManager.Instance.ShowTransitionCursor();
				}
			}
		}
	}

    public override void OnPointerEnter(PointerEventData data) {
        ShowCursor();
    }

    public override void OnPointerExit(PointerEventData data) {
		CursorManager.Instance.Reset();
		// Exit always resets and shows the cursor, even if enter changed nothing.
		Cursor.visible = true;
    }

    void OnDestroy ()
	{
        // Guards against the manager being destroyed first during scene teardown.
        if (CursorManager.Instance != null) {
			CursorManager.Instance.Reset();
		}
	}
}
