using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadMainMenu());
    }

    IEnumerator LoadMainMenu()
    {
        // The splash stays up two seconds of scaled time before MainMenu loads.
        yield return new WaitForSeconds(2);

        SceneManager.LoadScene("MainMenu");
    }
}
