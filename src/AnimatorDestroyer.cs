/*
 * Two seconds after Start, removes this object's Animator and then this component, and leaves the
 * GameObject in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatorDestroyer : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(WaitDestroy());
    }

   IEnumerator WaitDestroy()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject.GetComponent<Animator>());
        Destroy(gameObject.GetComponent<AnimatorDestroyer>());
    }
}
