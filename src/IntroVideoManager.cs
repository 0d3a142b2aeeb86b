/*
 * Controls the intro scene: gameplay audio is stopped at Start and restarted by SkipMovie before
 * Loc01 loads, and Mute only swaps which button is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroVideoManager : MonoBehaviour
{
    public static IntroVideoManager Instance;

    public GameObject muteButton;
    public GameObject unmuteButton;
    public IntroVideo intro;
    public GameObject texture;

    private void Awake()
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

    private void Start()
    {
        SoundManager.Instance.gameplaySource.Stop();
    }

    public void SkipMovie()
    {
        SoundManager.Instance.gameplaySource.Play();
        SceneManager.LoadScene("Loc01");
    }

    public void ShowTexture()
    {
        texture.SetActive(true);
    }

	public void Mute(bool value)
	{
        // True means muted, so the unmute button shows; this method changes no audio itself.
        if(value)
		{
            unmuteButton.SetActive(true);
            muteButton.SetActive(false);
        }
        else
		{
            unmuteButton.SetActive(false);
            muteButton.SetActive(true);
        }
	}
}
