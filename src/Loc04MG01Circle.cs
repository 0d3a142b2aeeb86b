/*
 * Plays the click sound and fires the Rotate trigger on this ring's Animator.
 */
using UnityEngine;

public class Loc04MG01Circle : MonoBehaviour
{
    public void Rotate()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg01_click");
        GetComponent<Animator>().SetTrigger("Rotate");
    }
}
