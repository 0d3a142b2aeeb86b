using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Chapter title screen. It starts the chapter music, shows the chapter's picture, waits two
/// seconds, then loads the Cutscene scene.
/// </summary>
public class ChapterSceneManager : MonoBehaviour
{
    public List<GameObject> chapterPics = new List<GameObject>();
    
    void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("chapters_background");
        SoundManager.Instance.PlayGameplayMusic(false);
        Cursor.visible = true;
        ShowChapterPicture();
        // The delay is in scaled time, so WaitForSeconds stalls while Time.timeScale is 0.
        StartCoroutine(Wait(2));
    }

    /// <summary>
    /// Activates every picture whose GameObject name equals the current profile scene name. If none
    /// match, no picture is shown.
    /// </summary>
    void ShowChapterPicture()
    {
        for(int i = 0; i < chapterPics.Count; i++)
        {
            if(chapterPics[i].name == ProfileManager.Instance.GetScene())
            {
                chapterPics[i].SetActive(true);
            }
        }
    }
    
    IEnumerator Wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        LoadScene();
    }
    
    void LoadScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Cutscene");
    }
}
