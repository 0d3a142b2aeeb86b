/*
 * Represents one pan of the scale. Each physics step it follows the y of target, so the pan moves
 * with the beam. A mouse or gamepad drop parents the dragged bucket to panel and adds its water to
 * the libra under this object's name, provided panel holds fewer than five buckets.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc02MG02Balance : MonoBehaviour, IDropHandler
{
    public Transform panel;
    public Transform target;
    public Loc02MG02Libra libra;

    private void FixedUpdate()
    {
        // Only y is copied, so x and z keep their current values.
        transform.position = new Vector3(transform.position.x, target.position.y, transform.position.z);
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (eventData.pointerDrag != null)
        {
            if (panel.childCount < 5)
            {
                SoundManager.Instance.PlayAudioFile("loc02_mg02_bucket");

                // A bucket dropped back onto its own pan is not counted again; the bucket's
                // OnEndDrag then restores the amount that OnBeginDrag removed.
                if (Loc02MG02Bucket.itemBeingDragged.transform.parent != panel)
                {
                    Loc02MG02Bucket.itemBeingDragged.transform.SetParent(panel);
                    libra.UpdateAmount(gameObject.name, Loc02MG02Bucket.itemBeingDragged.GetComponent<Loc02MG02Bucket>().amountOfWater, true);
                }
            }
        }
    }

    public void OnDropBucketByGamepad()
    {
        if (panel.childCount < 5)
        {
            SoundManager.Instance.PlayAudioFile("loc02_mg02_bucket");

            if (Loc02MG02Libra.Instance.takenBucket.transform.parent != panel)
            {
                Loc02MG02Bucket.itemBeingDragged.transform.SetParent(panel);
                libra.UpdateAmount(gameObject.name, Loc02MG02Libra.Instance.takenBucket.GetComponent<Loc02MG02Bucket>().amountOfWater, true);
            }
        }
    }
}
