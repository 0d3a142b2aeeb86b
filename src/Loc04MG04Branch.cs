/*
 * Sends the bug back to its start when any collider enters this trigger.
 */
using UnityEngine;

public class Loc04MG04Branch : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        Loc04MG04Bug.Instance.Restart();
    }

}
