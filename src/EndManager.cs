using UnityEngine;
using UnityEngine.SceneManagement;

public class EndManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Shows and unlocks the cursor so the end screen buttons can be clicked.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void PlayLevel()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
