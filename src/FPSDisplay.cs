/*
 * Shows a smoothed frame time and frame rate in the bottom-right corner while active is set. Only
 * one instance is kept, and it survives scene loads. Update keeps a running average of frame time,
 * and OnGUI turns that average into milliseconds and frames per second on each GUI pass.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    public static FPSDisplay Instance;

    //Debug window Variables
    //For fps showing enable
    public bool active;
    float deltaTime = 0.0f;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            // Moves the average 10% of the way toward the latest frame time; with steady 0.02 s
            // frames it settles at 20.0 ms, 50 fps.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        }
    }

    private void OnGUI()
    {
        if (active)
        {
            int w = Screen.width, h = Screen.height;

            //Performance script
            GUIStyle style = new GUIStyle();
            Rect rect = new Rect(-15, 0, w, h);
            style.alignment = TextAnchor.LowerRight;
            style.fontSize = h * 2 / 100;
            style.normal.textColor = new Color(255.0f, 255.0f, 255.0f, 1.0f);
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
            GUI.Label(rect, text, style);
        }
    }
}
