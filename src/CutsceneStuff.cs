/*
 * Singleton exposing cutscene animation cues: each Show, Move or Hide method fires one named
 * trigger on the shared Animator, and ShowEyeFx spawns the EyeFX prefab.
 */
using UnityEngine;

public class CutsceneStuff : MonoBehaviour
{
    public static CutsceneStuff Instance;

    public Animator anim;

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

    public void ShowStuff()
    {
        anim.SetTrigger("show_stuff");
    }
    public void MoveStuff()
    {
        anim.SetTrigger("move_stuff");
    }

    public void HideStuff()
    {
        anim.SetTrigger("hide_stuff");
    }

    public void ShowGhostGirl()
    {
        anim.SetTrigger("show_ghost_girl");
    }

    public void ShowGhostGirl2()
    {
        anim.SetTrigger("show_ghost_girl_2");
    }

    public void ShowEyeFx()
    {
        GameObject eyeFx = Instantiate(Resources.Load("FX/EyeFX")) as GameObject;
        // Passing false keeps the prefab's local layout when it is parented under the HUD-tagged
        // object.
        eyeFx.transform.SetParent(GameObject.FindGameObjectWithTag("HUD").transform, false);
    }
}
