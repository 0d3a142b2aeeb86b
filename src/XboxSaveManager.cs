using UnityEngine;

public class XboxSaveManager
{
}
public class XboxLiveExample : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame 
    void Update()
    {
        
    }

    /// <summary>
    /// Draws debugText in a 300 by 50 box at (10, 10).
    /// </summary>
    private void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 300, 50), debugText);
    }

    string debugText = "";
}
