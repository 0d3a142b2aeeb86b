/*
 * Rotation tile: each press turns it 45 degrees and reports to L1MG4Manager when it reaches or
 * leaves its target angle of zero; presses do nothing after the manager's win.
 */
using UnityEngine;
using UnityEngine.UI;

public class L1MG4Button : MonoBehaviour
{
    public L1MG4Manager mg04Manager;

    float rightRotation;
    bool rotationStatus;
    // Use this for initialization
    void Start()
    {
        rightRotation = 0;
    }

    public void Rotate()
    {
        if (!mg04Manager.win)
        {
            SoundManager.Instance.PlayAudioFile("loc01_mg04_click");
            transform.Rotate(0, 0, 45);
            // eulerAngles.z is in [0, 360), so an exact zero needs no snap, while a drifted value
            // such as 359.99 after eight presses is forced to 0 so the equality test matches.
            if (gameObject.transform.rotation.eulerAngles.z > 0)
            {
                if (gameObject.transform.rotation.eulerAngles.z < 10 || gameObject.transform.rotation.eulerAngles.z > 350)
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
            if (rightRotation == gameObject.transform.rotation.eulerAngles.z)
            {
                // rotationStatus keeps the manager's count to one entry per tile.
                rotationStatus = true;
                mg04Manager.IncrementCount();
            }
            else if (rotationStatus)
            {
                rotationStatus = false;
                mg04Manager.DecrementCount();
            }
        }
    }
}
