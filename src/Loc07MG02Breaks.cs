/*
 * Declares a component type with no members, adding no behaviour.
 */
using UnityEngine;

public class Loc07MG02Breaks : MonoBehaviour
{
}
