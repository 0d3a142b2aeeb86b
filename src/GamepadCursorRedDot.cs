using UnityEngine;

public class GamepadCursorRedDot : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Follows CursorManager, not GamepadCursor, every frame.
        transform.position = CursorManager.Instance.gameObject.transform.position;
    }
}
