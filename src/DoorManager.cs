/*
 * Switches between the open and closed door objects, playing a stove door sound each time. Open
 * also resets the cursor and, when closeBySeconds is set, starts a timer that calls Close after
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorManager : MonoBehaviour
{
    public GameObject open;
    public GameObject closed;

    public int seconds = 5;
    public bool closeBySeconds = false;

    public void Open()
    {
        SoundManager.Instance.PlayAudioFile("loc01_stove_door_open");
        open.SetActive(true);
        closed.SetActive(false);

        CursorManager.Instance.Reset();

        if (closeBySeconds == true)
        {
            // Calling Open twice starts two timers; the first to finish runs Close, which stops
            // the other.
            StartCoroutine(CloseInSeconds(seconds));
        }
    }

    public void Close()
    {
        SoundManager.Instance.PlayAudioFile("loc01_stove_door_close");

        // Cancels a pending auto-close, so a manual Close is not followed by a second one later.
        // It also stops any other coroutine on this component.
        StopAllCoroutines();

        open.SetActive(false);
        closed.SetActive(true);
    }

    IEnumerator CloseInSeconds(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        Close();
    }
}
