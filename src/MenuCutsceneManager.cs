/*
 * Replays a cutscene from the menu. It sets GameManager's fake cutscene flag and the name for the
 * chosen index, then loads the Cutscene scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCutsceneManager : MonoBehaviour
{

    public void PlayCutscene(int i)
    {
        GameManager.Instance.fakeCutscene = true;

        // Index 1 gives "Loc01" and 8 gives "Final"; any other index i gives "Loc0" plus i, so 5
        // gives "Loc05".
        if (i == 1) GameManager.Instance.fakeCutsceneName = "Loc01";
        else if (i == 8) GameManager.Instance.fakeCutsceneName = "Final";
        else
            GameManager.Instance.fakeCutsceneName = "Loc0" + i;

        SceneManager.LoadScene("Cutscene");
    }
}
