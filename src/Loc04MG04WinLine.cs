/*
 * Any collider entering this trigger wins the bug mini-game.
 */
using UnityEngine;

public class Loc04MG04WinLine : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        Loc04MG04.Instance.Win();
    }
}
