/*
 * OpenCloset plays the loc01 cupboard sound and swaps the closed object for the open one.
 */
using UnityEngine;

public class Loc01AreaCCupboard : MonoBehaviour
{
    public GameObject open;
    public GameObject closed;

    public void OpenCloset()
    {
        SoundManager.Instance.PlayAudioFile("loc01_open_ambry");
        closed.SetActive(false);
        open.SetActive(true);
    }
}
