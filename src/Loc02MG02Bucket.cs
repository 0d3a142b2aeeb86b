/*
 * Makes a bucket movable by mouse drag or by gamepad. Both paths share static state
 * (itemBeingDragged, grab and startParent), so only one bucket can be in motion at a time. Lifting
 * a bucket off a pan first subtracts its water from the libra. A mouse drop is resolved by the
 * drop handlers before OnEndDrag, while a gamepad release calls Loc02MG02.CheckPlace.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc02MG02Bucket : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Camera mainCamera;
    public static GameObject itemBeingDragged;
    public static bool grab;
    public static Transform startParent;
    /// <summary>
    /// z used while the bucket follows the gamepad cursor.
    /// </summary>
    public int dragZ = -100;

    Vector3 startPosition;
    public int amountOfWater;

    void Start()
    {
        mainCamera = Camera.main;
    }

    public void Grab()
    {
        if(grab == false)
        {
            // Pan panels carry this tag, and the grandparent is the balance whose name selects the
            // side.
            if (transform.parent.tag == "loc02 - MG02 - libraPanel")
            {
                Loc02MG02Libra.Instance.UpdateAmount(transform.parent.parent.gameObject.name, amountOfWater, false);
            }
            SoundManager.Instance.PlayAudioFile("loc02_mg02_click");
            grab = true;
            itemBeingDragged = gameObject;
            startParent = this.transform.parent;
            Loc02MG02.Instance.EnableAllBuckets(false);
        }
    }

    void Update()
    {
        // Every bucket's Update runs this while grab is set, and each one moves the same shared
        // itemBeingDragged to the cursor.
        if(grab == true)
        {
            itemBeingDragged.transform.position = new Vector3(GamepadCursor.Instance.gameObject.transform.position.x, GamepadCursor.Instance.gameObject.transform.position.y, dragZ);
        }
    }

    public static void Release(GameObject go)
    {
        grab = false;
        Loc02MG02.Instance.CheckPlace();
        // This runs after CheckPlace has reparented the bucket, so the position is local to its
        // new slot or to the panel.
        itemBeingDragged.transform.localPosition = new Vector3(0, 0, -15);
        Loc02MG02.Instance.EnableAllBuckets(true);
        GamepadCursor.Instance.HideCursorInventoryItem();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (transform.parent.tag == "loc02 - MG02 - libraPanel")
        {
            Loc02MG02Libra.Instance.UpdateAmount(transform.parent.parent.gameObject.name, amountOfWater, false);
        }
        SoundManager.Instance.PlayAudioFile("loc02_mg02_click");
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        // Letting raycasts pass through the bucket lets the pan or slot under the pointer receive
        // OnDrop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        var dragPos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
        dragPos.z = -200;
        transform.position = dragPos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // If no drop handler moved it, the bucket is still on its starting pan and gets back the
        // water subtracted in OnBeginDrag.
        if(transform.parent.tag == "loc02 - MG02 - libraPanel" && transform.parent == startParent)
        {
            Loc02MG02Libra.Instance.UpdateAmount(transform.parent.parent.gameObject.name, amountOfWater, true);
        }
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Unity runs drop handlers before end-drag, so they still see itemBeingDragged set.
        itemBeingDragged = null;

        transform.position = startPosition;
    }
}
