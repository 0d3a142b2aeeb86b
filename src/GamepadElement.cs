using UnityEngine;

public class GamepadElement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start; ShowAllGamepadElements turns these back on.
        gameObject.SetActive(false);
    }
}
