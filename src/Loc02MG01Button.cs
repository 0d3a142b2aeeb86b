/*
 * Holds one rotating button of the lock puzzle. It records its authored angle as the correct one
 * and starts turned away from it by 90 or 180 degrees. Update animates each requested quarter turn
 * and recomputes status every frame as whether the button is back within 10 degrees of the correct
 * angle.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG01Button : MonoBehaviour
{
    public bool status;
    public string color;
    public int rightRotation;
    public int currentRotation;
    int rotationSpeed, targetRotation;
    public int negativeRotationSpeed;
    public int positiveRotationSpeed = 5;
    Button button;

    void Start()
    {
        negativeRotationSpeed = -positiveRotationSpeed;
        rightRotation = (int)gameObject.transform.rotation.eulerAngles.z;
        RandomRotation();
        button = GetComponent<Button>();
        // A click turns this button right and, through Loc02MG01, turns the circle left.
        button.onClick.AddListener(() => { RotateButtonCircleToRight(); });
    }

    void RandomRotation()
    {
        // Random.Range with int arguments excludes the upper bound, so this adds 90 or 180
        // degrees, never 0 or 270.
        transform.Rotate(0, 0, 90 * Random.Range(1, 3));
        currentRotation = (int)gameObject.transform.rotation.eulerAngles.z;
    }

    public void RotateButtonCircleToLeft()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg01_click");
        targetRotation = 90;
        rotationSpeed = negativeRotationSpeed;
    }

    public void RotateButtonCircleToRight()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg01_click");
        targetRotation = 90;
        rotationSpeed = positiveRotationSpeed;
        Loc02MG01.Instance.RotateMiddleCircleFromButton();
    }

    void Update()
    {
        // A quarter turn is 90 degrees used up in steps of positiveRotationSpeed, which is 18
        // frames at the default 5; the sign of rotationSpeed sets the direction.
        if(targetRotation != 0)
        {
            transform.Rotate(0, 0, rotationSpeed);
            targetRotation -= positiveRotationSpeed;
        }

        currentRotation = (int)gameObject.transform.rotation.eulerAngles.z;
        // A ±10° window, taken round the full turn, absorbs float error in the euler angle read back.
        if ((currentRotation - rightRotation + 360) % 360 < 10 || (rightRotation - currentRotation + 360) % 360 < 10)
        {
            // For example, with rightRotation 0 and currentRotation 355 the second test gives (0 -
            // 355 + 360) % 360 = 5, so status is true.
            status = true;
        }
        else
        {
            status = false;
        }
    }

    public bool GetStatus()
    {
        return status;
    }
}
