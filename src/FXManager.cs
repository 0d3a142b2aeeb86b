/*
 * Spawns screen effect panels from Resources under the object tagged HUD, and pairs each blur
 * panel with a SoundManager audio call. One instance is kept across scene loads; later copies
 * destroy themselves in Awake before they reach DontDestroyOnLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FXManager : MonoBehaviour
{
    public static FXManager Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    public void CreateBlurIn()
    {
        GameObject blurInPanel = Instantiate(Resources.Load("FX/BlurInPanel")) as GameObject;
        // Passing false keeps the prefab's local layout relative to the HUD instead of its world
        // position; an object tagged HUD must exist in the scene.
        blurInPanel.transform.SetParent(GameObject.FindGameObjectWithTag("HUD").transform, false);

        SoundManager.Instance.AudioIn(false);
    }

    public void CreateBlurOut()
    {
        GameObject blurOutPanel = Instantiate(Resources.Load("FX/BlurOutPanel")) as GameObject;
        blurOutPanel.transform.SetParent(GameObject.FindGameObjectWithTag("HUD").transform, false);

        SoundManager.Instance.AudioIn(true);
    }

    public void CreateFadeIn()
    {
        GameObject fadePanel = Instantiate(Resources.Load("FX/FadeFX")) as GameObject;
        fadePanel.transform.SetParent(GameObject.FindGameObjectWithTag("HUD").transform, false);
    }

    public void CreateBlurInWithDelay(int seconds)
    {
        StartCoroutine(WaitThenCreateBlurIn(seconds));
    }

    IEnumerator WaitThenCreateBlurIn(int seconds)
    {
        // WaitForSeconds counts scaled time, so a time scale of 0 holds the blur back; if this
        // object is deactivated or destroyed first, the coroutine stops and no blur appears.
        yield return new WaitForSeconds(seconds);

        CreateBlurIn();
    }

    public void EnableCameraDarkModeFilter(bool value)
    {
        Camera.main.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().enabled = value;
    }
}
