/*
 * PlayLevel loads the MainMenu scene and does nothing else.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GreenlightSceneManager : MonoBehaviour
{
    public void PlayLevel()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
