/*
 * Forwards a click, with this object's name as the bar number, to the Loc07MG03Breaks on its
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG03Break : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            transform.parent.gameObject.GetComponent<Loc07MG03Breaks>().PressBreak(this.gameObject.name);
        });
    }
}
