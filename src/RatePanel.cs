/*
 * Handles the player's answer on the rating panel: a good result opens the game_link URL, and
 * either answer then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RatePanel : MonoBehaviour
{
    public void ShowRateResult(bool goodResult)
    {
        if (goodResult)
        {
            Debug.Log(SteamLinksManager.Instance.GetLinkByLinkName("game_link"));
            Application.OpenURL(SteamLinksManager.Instance.GetLinkByLinkName("game_link"));
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
