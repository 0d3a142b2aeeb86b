/*
 * Holds one group of four bars whose visibility is the animator's Show1 to Show4 flags. A press
 * toggles the pressed bar and the next one in the cycle 1, 2, 3, 4, 1. It then toggles one bar in
 * another group, chosen from this object's name, and finally asks Loc07MG03 to check for a win.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG03Breaks : MonoBehaviour
{
    private Animator anim;

    public bool bool1;
    public bool bool2;
    public bool bool3;
    public bool bool4;

    private void Start()
    {
        anim = GetComponent<Animator>();
        // Random.Range with integers excludes the maximum, so this toggles bar 1, 2 or 3 once at
        // start.
        HideBreak(Random.Range(1, 4).ToString());
    }

    public void PressBreak(string index)
    {
        SoundManager.Instance.PlayAudioFile("loc07_mg03_click");
        anim.SetBool("Show" + index, !anim.GetBool("Show" + index));

        // Example: pressing "4" toggles Show4 and then Show1.
        if (index == "1")
        {
            HideBreak("2");
        }

        if (index == "2")
        {
            HideBreak("3");
        }

        if (index == "3")
        {
            HideBreak("4");
        }

        if (index == "4")
        {
            HideBreak("1");
        }

        HideOther();

        Loc07MG03.Instance.Check();
    }

    public void HideOther()
    {
        // The pairs follow one rule: "Breaks n" toggles bar ((n - 1) mod 4) + 1 in group (n + 2)
        // mod 12, so "Breaks 10" gives group 0, bar 2. The breaks list in Loc07MG03 needs at least
        // 12 entries.
        if (this.gameObject.name == "Breaks 1")
        {
            Loc07MG03.Instance.HideBreak(3, 1);
        }

        if (this.gameObject.name == "Breaks 2")
        {
            Loc07MG03.Instance.HideBreak(4, 2);
        }

        if (this.gameObject.name == "Breaks 3")
        {
            Loc07MG03.Instance.HideBreak(5, 3);
        }

        if (this.gameObject.name == "Breaks 4")
        {
            Loc07MG03.Instance.HideBreak(6, 4);
        }

        if (this.gameObject.name == "Breaks 5")
        {
            Loc07MG03.Instance.HideBreak(7, 1);
        }

        if (this.gameObject.name == "Breaks 6")
        {
            Loc07MG03.Instance.HideBreak(8, 2);
        }

        if (this.gameObject.name == "Breaks 7")
        {
            Loc07MG03.Instance.HideBreak(9, 3);
        }

        if (this.gameObject.name == "Breaks 8")
        {
            Loc07MG03.Instance.HideBreak(10, 4);
        }

        if (this.gameObject.name == "Breaks 9")
        {
            Loc07MG03.Instance.HideBreak(11, 1);
        }

        if (this.gameObject.name == "Breaks 10")
        {
            Loc07MG03.Instance.HideBreak(0, 2);
        }

        if (this.gameObject.name == "Breaks 11")
        {
            Loc07MG03.Instance.HideBreak(1, 3);
        }

        if (this.gameObject.name == "Breaks 12")
        {
            Loc07MG03.Instance.HideBreak(2, 4);
        }
    }

    public void HideBreak(string index)
    {
        anim.SetBool("Show" + index, !anim.GetBool("Show" + index));
    }

    public bool CheckBools()
    {
        // The public fields only mirror the animator; the method returns true only when all four
        // bars are off.
        bool1 = anim.GetBool("Show1");
        bool2 = anim.GetBool("Show2");
        bool3 = anim.GetBool("Show3");
        bool4 = anim.GetBool("Show4");

        if(bool1 == false && bool2 == false && bool3 == false && bool4 == false)
        {
            return true;
        }

        return false;
    }
}
