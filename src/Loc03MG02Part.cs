/*
 * Moves one jigsaw piece either by mouse or by gamepad cursor. Both paths hand the released piece
 * to Loc03MG02.CheckPlace. The gamepad path keeps the held piece and the grab flag in static
 * fields shared by all pieces, and every piece's Update moves that held piece to the cursor while
 * grab is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc03MG02Part : MonoBehaviour
{
    Transform startParent;
    Vector3 offset;

    public static GameObject itemBeingDragged;
    public static bool grab;

    public void Grab()
    {
        grab = true;
        itemBeingDragged = gameObject;
        // The collider is switched off while held and restored in Release.
        GetComponent<PolygonCollider2D>().enabled = false;
    }

    /// <summary>
    /// Static because it acts on itemBeingDragged; it needs a prior Grab, or that field is null.
    /// </summary>
    public static void Release()
    {
        grab = false;
        SoundManager.Instance.PlayAudioFile("loc03_mg02_click");
        itemBeingDragged.GetComponent<PolygonCollider2D>().enabled = true;
        Loc03MG02.Instance.CheckPlace(itemBeingDragged);
        itemBeingDragged = null;
    }

    private void Update()
    {
        if (grab)
        {
            itemBeingDragged.transform.localPosition = new Vector3(GamepadCursor.Instance.gameObject.transform.localPosition.x, GamepadCursor.Instance.gameObject.transform.localPosition.y, -5);
        }
    }

    public void OnMouseDown()
    {
        SoundManager.Instance.PlayAudioFile("loc03_mg02_click");
        itemBeingDragged = gameObject;
        GetComponent<CanvasGroup>().blocksRaycasts = false;

        // The offset keeps the grab point under the cursor, so OnMouseDrag adds it back each
        // frame.
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -5f));
    }


    public void OnMouseDrag()
    {
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f);


        Vector3 newPosition = Camera.main.ScreenToWorldPoint(mousePosition) + offset;
        transform.position = newPosition;
        
        
        
    }

    public void OnMouseUp()
    {
        itemBeingDragged.transform.localPosition = new Vector3(itemBeingDragged.transform.localPosition.x, itemBeingDragged.transform.localPosition.y, -5);
        SoundManager.Instance.PlayAudioFile("loc03_mg02_click");
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // The field is cleared before the check, so CheckPlace receives this piece directly.
        itemBeingDragged = null;
        Loc03MG02.Instance.CheckPlace(gameObject);
    }
}
