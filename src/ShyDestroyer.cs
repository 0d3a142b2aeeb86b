/*
 * Exposes a public Destroy method that removes its own GameObject.
 */
using UnityEngine;

public class ShyDestroyer : MonoBehaviour
{
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
