/*
 * OpenCloset plays a sound and swaps the closed object for the open one.
 */
using UnityEngine;

public class L1CupboardC : MonoBehaviour
{
    public GameObject open;
    public GameObject closed;

    public void OpenCloset()
    {
        SoundManager.Instance.PlayAudioFile("03_open_ambry");
        closed.SetActive(false);
        open.SetActive(true);
    }
}
