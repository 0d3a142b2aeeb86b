/*
 * HideGO tells GameManager that no window is open, then destroys this panel object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyPanel : MonoBehaviour
{
    public void HideGO()
    {
            
        GameManager.Instance.SetWindowStatus(false);
        Destroy(gameObject);
    }
}
