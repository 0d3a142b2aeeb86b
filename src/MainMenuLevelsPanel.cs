/*
 * Provides LoadLevel taking an int; its body holds no statements.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuLevelsPanel : MonoBehaviour {

    public void LoadLevel(int value)
    {
    }
}
