/*
 * Reparents the oil bottle under the fixed fly at sibling index 1, so the bottle moves with the
 * fly's transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02FlyFixed : MonoBehaviour
{
    public GameObject oilBottle;

    public void GrabOilBottle() 
    {
        oilBottle.transform.SetParent(this.transform);
        oilBottle.transform.SetSiblingIndex(1);
    }
}
