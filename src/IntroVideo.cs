/*
 * Empty marker component; the attribute makes Unity add an AudioSource alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class IntroVideo : MonoBehaviour
{
}
