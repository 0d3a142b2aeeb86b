/*
 * One switch in the toggle puzzle. A click flips done, mirrors it to the animator's Done bool, and
 * then flips one linked button chosen by buttonNumber. The linked flip uses
 * SimpleDoneStatusChange, which doesn't chain any further and is the place where Check runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04MG02Button : MonoBehaviour
{
    public int buttonNumber;
    public bool done;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator> ();
        GetComponent<Button>().onClick.AddListener(() => { ChangeDoneStatus(); });
    }

    public void ChangeDoneStatus()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg02_click");
        done = !done;
        anim.SetBool("Done", done);
        ChangeOther();
    }

    public void SimpleDoneStatusChange()
    {
        done = !done;
        anim.SetBool("Done", done);
        Loc04MG02.Instance.Check();

    }

    /// <summary>
    /// Link table by buttonNumber: 1→7, 2→7, 3→6, 4→10, 5→8, 6→5, 7→4, 8→3, 9→10, 10→1; for
    /// example, clicking 6 flips 6 and 5. A buttonNumber outside 1–10 flips only itself and never
    /// reaches Check.
    /// </summary>
    private void ChangeOther()
    {
        if(buttonNumber == 1)
        {
            Loc04MG02.Instance.ActiveOther(7);
        }
        else if (buttonNumber == 2)
        {
            Loc04MG02.Instance.ActiveOther(7);
        }
        else if (buttonNumber == 3)
        {
            Loc04MG02.Instance.ActiveOther(6);

        }
        else if (buttonNumber == 4)
        {
            Loc04MG02.Instance.ActiveOther(10);
        }
        else if (buttonNumber == 5)
        {
            Loc04MG02.Instance.ActiveOther(8);
        }
        else if (buttonNumber == 6)
        {
            Loc04MG02.Instance.ActiveOther(5);
        }
        else if (buttonNumber == 7)
        {
            Loc04MG02.Instance.ActiveOther(4);

        }
        else if (buttonNumber == 8)
        {
            Loc04MG02.Instance.ActiveOther(3);
        }
        else if (buttonNumber == 9)
        {
            Loc04MG02.Instance.ActiveOther(10);
            
        }
        else if (buttonNumber == 10)
        {
            Loc04MG02.Instance.ActiveOther(1);
        }
    }
}
