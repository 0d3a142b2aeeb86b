/*
 * Accepts mouse-dropped buckets into this row, reparenting them without changing the libra totals.
 * Any second instance destroys its own GameObject in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc02MG02BucketSlot : MonoBehaviour, IDropHandler
{
    public static Loc02MG02BucketSlot Instance;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (eventData.pointerDrag != null)
        {
            Debug.Log("Dropped object was: " + eventData.pointerDrag.gameObject);
            Loc02MG02Bucket.itemBeingDragged.transform.SetParent(transform);

            SoundManager.Instance.PlayAudioFile("loc02_mg02_bucket_row");
        }
    }
}
