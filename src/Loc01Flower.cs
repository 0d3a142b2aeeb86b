/*
 * Shows the flower either open or closed; the closed state also reveals the machine key and
 * umbOpen. The flower switches to closed when Q104 is done at load or when CloseFlower is called.
 * ShowHideBubble toggles a speech bubble that hides itself after five seconds.
 */
using UnityEngine;
using System.Collections;

public class Loc01Flower : MonoBehaviour {

    public static Loc01Flower Instance;

    public GameObject flowerOpen;
    public GameObject flowerClosed;
    public GameObject umbOpen;
    public GameObject machineKey;
    public GameObject bubble;

    private bool bubbleStatus;

    private bool flowerStatus;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        if (ProfileManager.Instance.loc01States.Q104Done)
        {
            flowerStatus = true;
        }

        flowerOpen.SetActive(!flowerStatus);
        flowerClosed.SetActive(flowerStatus);
        machineKey.SetActive(flowerStatus);
        // bubbleStatus is always false on load, so this line hides the bubble.
        bubble.SetActive(bubbleStatus);
        umbOpen.SetActive(flowerStatus);
    }

    public void CloseFlower()
    {
        flowerStatus = true;
        flowerOpen.SetActive(!flowerStatus);
        flowerClosed.SetActive(flowerStatus);
        machineKey.SetActive(true);
        umbOpen.SetActive(flowerStatus);
    }

    public void ShowHideBubble()
    {
        if (bubbleStatus)
        {
            bubble.SetActive(false);
            bubbleStatus = false;
            // Stopping the coroutines cancels the pending auto-hide. Without this, an old timer
            // could fire after the bubble is reopened and cut the new bubble short.
            StopAllCoroutines();
        }
        else
        {
            SoundManager.Instance.PlayAudioFile("loc01_plant_want_a_honey");
            bubble.SetActive(true);
            bubbleStatus = true;
            StartCoroutine(HideBubble());
        }
    }

    IEnumerator HideBubble()
    {
        yield return new WaitForSeconds(5);
        bubble.SetActive(false);
        bubbleStatus = false;
    }
} 
