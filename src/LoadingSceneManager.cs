/*
 * Waits two seconds of scaled time after this scene starts, then loads the MainMenu scene by name
 * in place of the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(WaitForLoadingBarFill());
	}
	
    IEnumerator WaitForLoadingBarFill()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainMenu");
    }
}
