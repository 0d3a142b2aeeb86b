/*
 * Holds only a private Button field and defines no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

    private Button button;
}
