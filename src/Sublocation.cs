/*
 * Holds one entrance GameObject reference, which can be set in the Inspector.
 */
using UnityEngine;

public class Sublocation : MonoBehaviour {

    public GameObject entrance;
}
