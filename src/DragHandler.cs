/*
 * Moves a UI item with the pointer in two ways: a normal drag through the EventSystem drag
 * callbacks, or a click that starts a hold mode in which Update moves the item to the cursor every
 * frame. The static itemBeingDragged lets only one item hold the pick at a time. OnBeginDrag
 * claims the pick, disables the Animator on the parent's parent and stops the CanvasGroup blocking
 * raycasts. Reset and OnEndDrag release the pick and snap the item back to parent's position. A
 * click-hold clears returnAllowed, and Reset does nothing until BlockAfterGrab has counted more
 * than one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Item that can be dragged, or picked up by a click and then follows the cursor each frame until
/// released or reset.
/// </summary>
public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// Its position is where the item snaps back to, and its transform's parent carries the
    /// Animator that is switched off while the item is held.
    /// </summary>
    public GameObject parent;
    /// <summary>
    /// In hold mode, true makes a mouse-up schedule a reset, while false hides the cursor and keeps
    /// the item held; CheckAndReset only acts when this is true.
    /// </summary>
    public bool returnAfterDrop = true;
    public bool draggable = true;
    /// <summary>
    /// Gates Reset. It is false from a click-hold until BlockAfterGrab's second has passed.
    /// </summary>
    private bool returnAllowed = true;
    private float seconds = 0f;
    /// <summary>
    /// Shared by every instance. While it is non-null, OnPointerClick and OnBeginDrag on any other
    /// item do nothing.
    /// </summary>
    public static GameObject itemBeingDragged;
    public bool holded;
    private Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (draggable)
        {
            // Both checks together make a second click on a held item, or a click while another
            // item has the pick, do nothing.
            if (!holded && itemBeingDragged == null)
            {
                holded = true;
                // Starts the grace period, so any Reset call in roughly the next second returns
                // without releasing the item.
                returnAllowed = false;
                // Reuses the drag-start path to claim the pick and switch off the Animator and
                // raycast blocking.
                OnBeginDrag(eventData);
            }
        }
    }

    public void SetReturnAfterDrop(bool status)
    {
        returnAfterDrop = status;
    }

    public void SetDragStatus(bool status)
    {
        draggable = status;
    }

    void Update()
    {
        // Runs every frame, so the mouse-up is seen exactly once; the one-second grace counts down
        // even while nothing is held.
        BlockAfterGrab();
        if (holded)
        {
            Vector3 cursorPos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            // The depth is fixed at -100 every frame, whatever depth ScreenToWorldPoint returned.
            cursorPos.z = -100;
            transform.position = cursorPos;
            if (returnAfterDrop)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    // The reset runs 0.1 s later. If the grace is still running by then, Reset
                    // returns and the item stays held.
                    StartCoroutine(ResetWithDelay());
                }
            }
            else
            {
                Cursor.visible = false;
            }
        }
    }

    /// <summary>
    /// Counts the grace time after a click-hold; seconds starts at 0 and goes back to 0 when the
    /// grace ends, so each grace lasts a full second.
    /// </summary>
    void BlockAfterGrab()
    {
        if (!returnAllowed)
        {
            // At 60 fps, deltaTime is about 0.0167, so seconds passes 1 after about 61 frames.
            seconds += Time.deltaTime;
            if (!returnAllowed && seconds > 1)
            {
                seconds = 0;
                returnAllowed = true;
            }
        }
    }

    public void Reset()
    {
        if (returnAllowed)
        {
            holded = false;
            Cursor.visible = true;
            SwipeManager.Instance.Reset();
            // Turns back on the Animator that OnBeginDrag disabled on the parent's parent.
            parent.transform.parent.GetComponent<Animator>().enabled = true;
            GetComponent<CanvasGroup>().blocksRaycasts = true;
            itemBeingDragged = null;
            transform.position = parent.gameObject.transform.position;
        }
    }

    public void CheckAndReset()
    {
        if (returnAfterDrop)
        {
            Reset();
        }
    }

    IEnumerator ResetWithDelay()
    {
        yield return new WaitForSeconds(0.1f);
        Reset();
    }

    // Hack for release wrong selected item
    public static void ReleaseItem()
    {
        itemBeingDragged = null;
    }

    // Hack for release wrong selected item
    public static void CheckCurrentCursor()
    {
        // Releases whichever item holds the pick. During that item's grace second, this call still
        // does nothing.
        if (itemBeingDragged != null)
        {
            itemBeingDragged.GetComponent<DragHandler>().Reset();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (draggable)
        {
            if (itemBeingDragged == null)
            {
                // Only the first item to begin gets here. Later items keep their draggable flag
                // but do not claim the pick.
                SwipeManager.Instance.active = false;
                SoundManager.Instance.PlayAudioFile("task_item_select");
                parent.transform.parent.GetComponent<Animator>().enabled = false;
                itemBeingDragged = gameObject;
                // With raycasts passing through the held item, objects underneath the cursor can
                // receive pointer events.
                GetComponent<CanvasGroup>().blocksRaycasts = false;
                GetComponent<CanvasGroup>().interactable = false;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (draggable)
        {
            Vector3 cursorPos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            cursorPos.z = -100;
            transform.position = cursorPos;
        }
    }

    /// <summary>
    /// Unlike Reset, this has no returnAllowed or draggable check. It always clears holded,
    /// re-enables the Animator and snaps the item back to parent's position.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        SwipeManager.Instance.Reset();
        holded = false;
        parent.transform.parent.GetComponent<Animator>().enabled = true;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        if (itemBeingDragged != null)
        {
            itemBeingDragged.GetComponent<Image>().color = Color.white;
            itemBeingDragged = null;
        }
        transform.position = parent.gameObject.transform.position;
    }
}
