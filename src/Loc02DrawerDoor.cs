/*
 * Forwards a drawer door action to the hidden panels manager so it shows the cupboard.
 */
using UnityEngine;

public class Loc02DrawerDoor : MonoBehaviour
{
    public void ShowCupboard()
    {
        Loc02HiddenPanelsManager.Instance.ShowCupboard();
    }
}
