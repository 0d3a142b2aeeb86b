/*
 * Lets the player drag-pan an orthographic camera while zoomed in, keeping it inside a square box
 * around the point where the zoom began. ActivateZoom fixes the box and the camera size and shows
 * the zoom-out button; Update pans only while zoomed is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraZoom : MonoBehaviour {

    public Button zoomOut;
    public bool zoomed = false;
    private int x1, x2, y1, y2;

    void Start()
    {
        zoomOut.onClick.AddListener(() => DeactivateZoom());
        zoomOut.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (zoomed)
        {
            ZoomMovement();
        }
    }

    void ZoomMovement()
    {
        if (Input.GetMouseButtonDown(0))
        {
            dragOrigin = Input.mousePosition;
            return;
        }

        if (!Input.GetMouseButton(0)) return;

        // The offset is measured from the press point, not from the last frame, so holding the
        // pointer still keeps the camera moving at a speed set by how far it has been dragged.
        Vector3 pos = GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition - dragOrigin);
        Vector3 move = new Vector3(pos.x * dragSpeed, pos.y * dragSpeed, 0);

        // x1/y1 are the upper bounds and x2/y2 the lower ones. At or past an edge the camera is
        // snapped one unit back inside instead. Each later check rebuilds goBack from the current
        // position, so when two edges are crossed only the last correction lands this frame.
        if (transform.position.x < x1 && transform.position.x > x2 && transform.position.y < y1 && transform.position.y > y2)
        {
            transform.Translate(move, Space.World);
        }
        else
        {
            var goBack = transform.position;
            if (transform.position.x >= x1)
            {
                goBack = new Vector3(x1 - 1, transform.position.y, -10);
            }
            if (transform.position.x <= x2)
            {
                goBack = new Vector3(x2 + 1, transform.position.y, -10);
            }
            if (transform.position.y >= y1)
            {
                goBack = new Vector3(transform.position.x, y1 - 1, -10);
            }
            if (transform.position.y <= y2)
            {
                goBack = new Vector3(transform.position.x, y2 + 1, -10);
            }
            transform.localPosition = goBack;
        }
    }

    public void ActivateZoom()
    {
        // Example: a start x of 100 gives x1 = 350 and x2 = -150; the cast truncates toward zero.
        x1 = (int)transform.position.x + 250;
        x2 = (int)transform.position.x - 250;
        y1 = (int)transform.position.y + 250;
        y2 = (int)transform.position.y - 250;

        zoomOut.gameObject.SetActive(true);
        GetComponent<Camera>().orthographicSize = 300;
        zoomed = true;
    }

    public void DeactivateZoom()
    {
 
    }

    private float dragSpeed = 30f;
    private Vector3 dragOrigin;
}
