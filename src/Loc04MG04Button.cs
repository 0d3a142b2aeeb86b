/*
 * Handles a click on this collider: an object named LeftButton moves the bug left, and any other
 * name moves it right.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04MG04Button : MonoBehaviour
{
    private void OnMouseDown()
    {
        Click();
    }

    public void Click()
    {
        if (gameObject.name == "LeftButton")
        {
            Loc04MG04Bug.Instance.MoveLeft();
        }
        else
        {
            Loc04MG04Bug.Instance.MoveRight();
        }
    }
}
