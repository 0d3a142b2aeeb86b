/*
 * Turns a mouse click on a button named Button1–Button4 into a press on ring Circle1–Circle4; any
 * other name does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04MG01Button : MonoBehaviour
{

    /// <summary>
    /// Unity calls this only for clicks that hit this object's collider.
    /// </summary>
    private void OnMouseDown()
    {
        Press();
    }

    public void Press()
    {
        if (gameObject.name == "Button1")
        {
            Loc04MG01.Instance.Press("Circle1");
        }
        else if (gameObject.name == "Button2")
        {
            Loc04MG01.Instance.Press("Circle2");
        }
        else if (gameObject.name == "Button3")
        {
            Loc04MG01.Instance.Press("Circle3");
        }
        else if (gameObject.name == "Button4")
        {
            Loc04MG01.Instance.Press("Circle4");
        }
    }
}
