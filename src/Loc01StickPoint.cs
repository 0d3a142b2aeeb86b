using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a button and a camera field but has no methods.
/// </summary>
public class Loc01StickPoint : MonoBehaviour {

    public Button point;

    private Loc01SmoothCamera2D mainCamera;
}
