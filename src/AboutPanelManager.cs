/*
 * Keeps one about panel at a time: a second copy destroys itself in Awake, and HidePanel plays the
 * panel sound and then destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AboutPanelManager : MonoBehaviour
{
    public static AboutPanelManager Instance = null;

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


    public void HidePanel()
    {
        SoundManager.Instance.PlayAudioFile("open_about_panel");

        Destroy(gameObject);
    }
}
