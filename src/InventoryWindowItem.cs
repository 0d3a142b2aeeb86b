/*
 * Sits on the item image inside an InventoryWindow. Hovering shows the window's hint unless some
 * item is being dragged, and leaving resets the scale and hides the hint. The hintEnabled flag
 * lets repeated OnMouseOver calls forward only the first.
 */
using System.Collections;
using UIntro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryWindowItem : MonoBehaviour
{	
	public InventoryWindow inventoryWindow;
	public string itemName;
	float interval = 5f;
	int tap = 0;
	bool hintEnabled = false;

	private void OnMouseOver()
	{
		if (DragHandler.itemBeingDragged == null)
		{
			ShowHint();
		}
	}
	
	private void OnMouseExit()
	{	
		transform.localScale = new Vector3(1f, 1f, 1f);
		Reset();
	}

	public void OnPointerClick(PointerEventData eventData)
    {

    }

	IEnumerator DoubleTapInterval ()
	{
	    yield return new WaitForSeconds (interval);
	}

	void ShowHint()
	{
		if(!hintEnabled)
		{
			hintEnabled = true;
			inventoryWindow.ShowHint(true);
		}
	}

	void Reset()
	{
		hintEnabled = false;
		inventoryWindow.ShowHint(false);
	}
}
