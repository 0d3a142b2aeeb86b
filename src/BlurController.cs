/*
 * Singleton that moves the "_Size" float on its Image material by 0.1 every frame. While blurIn is
 * true it rises toward 3. Otherwise it falls to zero, and the object then destroys itself.
 */
using UnityEngine;

public class BlurController : MonoBehaviour
{
    public static BlurController Instance = null;

    public float size;
    public bool blurIn;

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

    // Update is called once per frame
    void Update()
    {
        SetBlur();
    }

    public void SetBlur()
    {
        // The step is per frame, not per second, so a full blur in from 0 takes about 30 frames at
        // any frame rate.
        if (size < 3f && blurIn == true)
        {
            size += 0.1f;
            GetComponent<UnityEngine.UI.Image>().material.SetFloat("_Size", size);
        }
        else if (size >= 0f && blurIn == false)
        {
            size -= 0.1f;
            GetComponent<UnityEngine.UI.Image>().material.SetFloat("_Size", size);
        }

        if(blurIn == false && size <= 0f)
        {
            Destroy(gameObject);
        }


    }
}
