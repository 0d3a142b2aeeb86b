using UnityEngine;

/// <summary>
/// Star trail (FX/StarWayParticles) of a picked-up item: flies to the item's inventory window,
/// then destroys itself.
/// </summary>
public class ItemFlyer : MonoBehaviour
{
    /// <summary>
    /// World units per second.
    /// </summary>
    public float speed = 1500f;

    private Transform target;

    public void SetTarget(Transform tempTarget)
    {
        target = tempTarget;
    }

    void Update()
    {
        // A window removed during the flight ends it.
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }

        // The target is followed each frame, as the HUD moves with the camera.
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

        if (transform.position == target.position)
        {
            Destroy(gameObject);
        }
    }
}
