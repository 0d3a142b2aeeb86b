/*
 * Adds a CursorTransitionChanger to this object when it starts.
 */
using UnityEngine;

public class AreaChanger : MonoBehaviour
{
    private void Start()
    {
        gameObject.AddComponent<CursorTransitionChanger>();
    }
}
