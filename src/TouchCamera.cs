/*
 * Declares a camera behaviour with no fields or methods.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {
}
