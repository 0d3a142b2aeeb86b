/*
 * Lets one lever be clicked: it toggles its linked levers through Loc07MG04 before toggling its
 * own Moved flag. Its object name must be its integer position in the breaks list of Loc07MG04.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG04Break : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        anim = GetComponent<Animator>();

        GetComponent<Button>().onClick.AddListener(delegate
        {
            MoveOther();
            MoveBreak();
        });

        // Flips Moved once at start, so each lever begins opposite the animator's default.
        anim.SetBool("Moved", !anim.GetBool("Moved"));
    }

    public void MoveBreak()
    {
        SoundManager.Instance.PlayAudioFile("loc07_mg04_click");
        anim.SetBool("Moved", !anim.GetBool("Moved"));
        Loc07MG04.Instance.Check();
    }

    public void MoveOther()
    {
        Loc07MG04.Instance.MoveOther(int.Parse(this.gameObject.name));
    }

    public bool GetMovedStatus()
    {
        return anim.GetBool("Moved");
    }
}
