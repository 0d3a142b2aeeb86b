/*
 * Drag handling for one numbered ring. Only the ring that is child 0 of its stick, the top one,
 * can be picked up, either by mouse drag or by gamepad Grab. The start position and the held ring
 * are static and shared by every ring, so only one ring moves at a time, and after the drop is
 * handled the ring is moved back to that start position. Gamepad drops go through
 * Loc05MG02.CheckGamepadDrop; mouse drops go through the stick's OnDrop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Loc05MG02Circle : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public static Vector3 startPosition;
    public static GameObject circleObj;
    public int number;

    private static bool dragEnabled;
    public static bool grab;
    private Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;
    }

    public void Grab()
    {
        // Child 0 is the top ring, because sticks insert placed rings at sibling index 0; the test
        // compares names, so rings need distinct names.
        if (this.transform.parent.GetChild(0).name == this.gameObject.transform.name)
        {
            grab = true;
            dragEnabled = true;
            SoundManager.Instance.PlayAudioFile("loc05_mg02_click");
            startPosition = this.transform.position;
            circleObj = this.gameObject;
            // Raycasts are turned off so that a stick under the cursor can receive the drop.
            this.gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    public static void Release()
    {
        grab = false;
        if (dragEnabled == true)
        {
            dragEnabled = false;
        }
        // circleObj must already have been set by Grab; the stick decides whether to reparent the
        // ring before it is moved back.
        Loc05MG02.Instance.CheckGamepadDrop(circleObj);
        circleObj.GetComponent<CanvasGroup>().blocksRaycasts = true;
        circleObj.transform.position = startPosition;
        circleObj = null;
    }

    void Update()
    {
        if (grab)
        {
            // The held ring follows the gamepad cursor at a fixed z of 30.
            circleObj.transform.position = new Vector3(GamepadCursor.Instance.gameObject.transform.position.x, GamepadCursor.Instance.gameObject.transform.position.y, 30);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (this.transform.parent.GetChild(0).name == this.gameObject.transform.name)
        {
            dragEnabled = true;
            SoundManager.Instance.PlayAudioFile("loc05_mg02_click");
            startPosition = this.transform.position;
            circleObj = this.gameObject;
            this.gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        // Prevents dragging a ring that failed the top-ring test in OnBeginDrag.
        if (dragEnabled == true)
        {
            Vector3 pos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            this.transform.position = new Vector3(pos.x, pos.y, 30);
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (dragEnabled == true)
        {
            dragEnabled = false;
            this.gameObject.GetComponent<CanvasGroup>().blocksRaycasts = true;
            circleObj = null;
            this.transform.position = startPosition;
        }
    }
}
