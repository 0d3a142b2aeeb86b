/*
 * Passes a ShowMG call to Loc01MGManager.LoadMG with index 2, without checking any quest or save
 * state.
 */
using UnityEngine;

public class Loc01NumbersComputer : MonoBehaviour {

    public void ShowMG()
    {
        Loc01MGManager.Instance.LoadMG(2);
    }
}
