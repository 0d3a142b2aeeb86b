/*
 * Drag handling for one jigsaw part: by mouse through the event system's drag callbacks, and by
 * gamepad through Grab, Update and the static Release. The held part is kept in the static part
 * field, which all parts share and slots read on drop, so only one part can be held at a time. A
 * mouse drag always snaps the part back to its starting position afterwards; a placed part is
 * already hidden by then.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc05MG01Part : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public int dragZ = 30;
    public Vector3 startPosition;
    public static GameObject part;
    public static bool grab;
    private Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;
    }

    public void Grab()
    {
        grab = true;
        part = this.gameObject;
        // The collider is off while the part is carried; Release turns it back on.
        part.GetComponent<PolygonCollider2D>().enabled = false;
    }

    public static void Release()
    {
        grab = false;
        SoundManager.Instance.PlayAudioFile("loc03_mg02_click");
        // Release leaves the part where the cursor left it, only moving it to z -10, and then asks
        // CheckPlace.
        part.transform.localPosition = new Vector3(part.transform.localPosition.x, part.transform.localPosition.y, -10f);
        part.GetComponent<PolygonCollider2D>().enabled = true;
        Loc05MG01.Instance.CheckPlace(part);
        part = null;
    }

    void Update()
    {
        if (grab)
        {
            part.transform.position = new Vector3(GamepadCursor.Instance.gameObject.transform.position.x, GamepadCursor.Instance.gameObject.transform.position.y, dragZ);
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        SoundManager.Instance.PlayAudioFile("loc05_mg01_click");
        startPosition = this.transform.position;
        part = this.gameObject;
        Loc05MG01.Instance.ActivateSlot(part.name);
        // Turning off raycast blocking lets the slot under the pointer receive the drop instead of
        // this part.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
        pos.z = dragZ;
        this.transform.position = pos;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // part is cleared only after CheckPlace, since the slots' OnDrop also reads it.
        Loc05MG01.Instance.CheckPlace(part);
        part = null;
        this.transform.position = startPosition;
    }
}
