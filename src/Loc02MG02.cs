/*
 * Runs a balance puzzle in which buckets holding amountOfWater are moved from bucketspanel onto
 * the left and right pans, each holding at most five. Mouse drops go to Loc02MG02Balance and
 * Loc02MG02BucketSlot. A gamepad release reaches CheckPlace here, which snaps the bucket to a
 * nearby pan slot and adds its water through Loc02MG02Libra, or else returns it to the panel.
 * Loc02MG02Libra calls Win once both pans hold 21.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG02 : MonoBehaviour
{
    public static Loc02MG02 Instance;

    public List<GameObject> buckets = new List<GameObject>();
    public List<GameObject> slots;
    public GameObject bucketspanel;
    [Header("MG 2")]
    public Button closeButton;

    /// <summary>
    /// Half-width, in world units, of the square around each slot's position that counts as a hit.
    /// </summary>
    int slotPosOffset = 100;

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

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc02_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc02_mg02_click_on");

        closeButton.onClick.AddListener(() => { Loc02MGManager.Instance.DestroyActiveMG(); });
    }

    public void CheckPlace()
    {
        bool slotFound = false;

        for (int i = 0; i < slots.Count; i++)
        {
            Vector3 pos = slots[i].transform.position;

            // A slot counts only when three things hold: the bucket is within slotPosOffset of its
            // centre on both axes, the slot sits under a Loc02MG02Balance, and it holds fewer than
            // five buckets.
            if (Loc02MG02Bucket.itemBeingDragged.transform.position.x < pos.x + slotPosOffset && Loc02MG02Bucket.itemBeingDragged.transform.position.x > pos.x - slotPosOffset
                && Loc02MG02Bucket.itemBeingDragged.transform.position.y < pos.y + slotPosOffset && Loc02MG02Bucket.itemBeingDragged.transform.position.y > pos.y - slotPosOffset
                && slots[i].transform.parent.GetComponent<Loc02MG02Balance>() != null && slots[i].transform.childCount < 5)
            {
                slotFound = true;
                Loc02MG02Bucket.itemBeingDragged.transform.SetParent(slots[i].transform, false);

                // After SetParent, parent.parent is the balance object, and its name, such as "R
                // balance", tells the libra which total to raise.
                Loc02MG02Libra.Instance.UpdateAmount(Loc02MG02Bucket.itemBeingDragged.transform.parent.parent.gameObject.name, Loc02MG02Bucket.itemBeingDragged.GetComponent<Loc02MG02Bucket>().amountOfWater, true);
            }

            // Turning the grid layout off and on makes it lay out the panel's remaining buckets
            // again.
            bucketspanel.GetComponent<GridLayoutGroup>().enabled = false;
            bucketspanel.GetComponent<GridLayoutGroup>().enabled = true;
        }

        if (!slotFound)
        {
            // With no slot in range the bucket goes back to the panel; if it came off a pan, Grab
            // has already removed its water.
            Loc02MG02Bucket.itemBeingDragged.transform.SetParent(bucketspanel.transform, false);
        }
    }

    public void Win()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg02_win");

        GameManager.Instance.UpdateMGDoneCount();
        SkipMG.Instance.HideSkip(true);
        Loc02MGManager.Instance.SetMGDoneStatus(2);
    }

    public void Skip()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg02_win");

        GameManager.Instance.UpdateMGSkipCount();
        SkipMG.Instance.HideSkip(true);
        Loc02MGManager.Instance.SetMGDoneStatus(2);
    }

    public void EnableAllBuckets(bool value)
    {
        for(int i = 0; i < buckets.Count; i++)
        {
            // Colliders are off while a gamepad grab is in progress and come back on in Release.
            buckets[i].GetComponent<BoxCollider2D>().enabled = value;
        }
    }
}
