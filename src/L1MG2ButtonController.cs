/*
 * Runs a three-disk alignment puzzle. Awake turns red back 90 degrees and yellow back 45; each
 * RotateObject turns the named disk 45 degrees clockwise and keeps its number labels upright.
 * CheckWin then reports to L1MG2Manager when all three disks show the same z angle.
 */
using UnityEngine;

public class L1MG2ButtonController : MonoBehaviour
{
    public L1MG2Manager mg02Manager;

    public GameObject diskRed;
    public GameObject diskGreen;
    public GameObject diskYellow;

    public GameObject[] redDiskNumbers;
    public GameObject[] greenDiskNumbers;
    public GameObject[] yellowDiskNumbers;

    void Awake()
    {
        // If the disks start at the same angle, one yellow press and two green presses bring all
        // three to -90.
        diskRed.transform.Rotate(0, 0, -90);
        diskYellow.transform.Rotate(0, 0, -45);

        foreach (var number in redDiskNumbers)
        {
            // Labels are given a world rotation of zero so they read upright whatever the disk's
            // angle.
            number.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }

        foreach (var number in greenDiskNumbers)
        {
            number.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        foreach (var number in yellowDiskNumbers)
        {
            number.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    public void RotateObject(string color)
    {
        Debug.Log("MG02 Button pressed");
        SoundManager.Instance.PlayAudioFile("loc01_mg02_click");

        if (color == "Red")
        {
            RotateDisk(diskRed, redDiskNumbers);
        }
        else if (color == "Green")
        {
            RotateDisk(diskGreen, greenDiskNumbers);
        }
        else if (color == "Yellow")
        {
            RotateDisk(diskYellow, yellowDiskNumbers);
        }
        // Runs even when color matches none of the three names, in which case nothing has turned.
        CheckWin();

    }

    void RotateDisk(GameObject disk, GameObject[] numbers)
    {
        disk.transform.Rotate(0, 0, -45);

        foreach (var num in numbers)
        {
            num.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }

        // Snaps near-zero angles (or just under 360) to exactly zero so that the equality test in
        // CheckWin can succeed after a full turn.
        if (disk.transform.rotation.eulerAngles.z > -10)
        {
            // eulerAngles.z lies in [0, 360), so the outer test always passes and the inner test
            // does the work.
            if (disk.transform.rotation.eulerAngles.z < 10 || disk.transform.rotation.eulerAngles.z > 350)
            {
                disk.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            }
        }

    }

    void CheckWin()
    {
        // Once the manager has won, further alignments are ignored.
        if (mg02Manager.win)
        {
            return;
        }
        if (diskYellow.transform.eulerAngles.z == diskGreen.transform.eulerAngles.z && diskYellow.transform.eulerAngles.z == diskRed.transform.eulerAngles.z)
        {
            mg02Manager.Win();
        }
    }
}
