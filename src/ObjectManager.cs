/*
 * Shows or hides the go object; the variants ending in WithDestroy and WithHide also remove or
 * deactivate this object after showing go.
 */
using UnityEngine;

public class ObjectManager : MonoBehaviour {

	public GameObject go;
	
	public void ShowGO()
    {
        go.SetActive(true);
    }

    public void ShowGOWithDestroy()
    {
        go.SetActive(true);
        Destroy(this.gameObject);
    }

    public void ShowGOWithHide()
    {
        go.SetActive(true);
        gameObject.SetActive(false);
    }

    public void HideGO()
    {
        go.SetActive(false);
    }

}
