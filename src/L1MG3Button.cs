using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pipe piece that turns in 60-degree steps. Its rotation in the scene is the correct angle.
/// </summary>
public class L1MG3Button : MonoBehaviour
{
    Button button;
    float rightRotation;

    public L1MG3Manager mg03Manager;

    bool aligned;

    // Use this for initialization
    void Start()
    {
        aligned = false;
        rightRotation = gameObject.transform.rotation.eulerAngles.z;
        // Random.Range(1, 4) gives 1 to 3, so the piece starts 60, 120 or 180 degrees away from
        // its solved angle.
        transform.Rotate(0, 0, -60 * Random.Range(1, 4));
    }

    void OnMouseDown()
    {
        RotateObject();
    }

    public void RotateObject()
    {
        SoundManager.Instance.PlayAudioFile("loc01_mg03__turn_elements");
        transform.Rotate(0, 0, 60);

        if (gameObject.transform.rotation.eulerAngles.z > -10)
        {
            if (gameObject.transform.rotation.eulerAngles.z < 10 || gameObject.transform.rotation.eulerAngles.z > 350)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }


        // The aligned flag keeps the manager's count to one entry per piece, taken off again when
        // the piece leaves alignment. A degree of slack absorbs float drift in the angle read back.
        if (System.Math.Abs(rightRotation - gameObject.transform.rotation.eulerAngles.z) < 1)
        {
            aligned = true;
            mg03Manager.IncrementCount();
        }
        else if (aligned)
        {
            mg03Manager.DecrementCount();
            aligned = false;
        }
    }
}
