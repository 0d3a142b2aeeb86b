/*
 * Keeps a meta counter in saved data and, when game.ini in StreamingAssets enables it, draws the
 * count in the bottom-right corner. Awake keeps the first instance across scene loads and reads
 * the ini file, Start loads the saved count, Add increments and saves it, and OnGUI draws it.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MetaManager : MonoBehaviour {

    public bool test;
    int metaCounter;
    string iniPath = "";
    public bool active;

    public static MetaManager Instance;

	// Use this for initialization
	void Awake () 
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

        MatchPathes();
        active = GetStatusFromIni();
    }

    private void Start()
    {
        if (active)
            metaCounter = SaveManager.Instance.GetInt("MetaCounter");
    }

    void MatchPathes()
    {
        iniPath = Path.Combine (Application.streamingAssetsPath, "game.ini");       
    }

    bool GetStatusFromIni()
    {
        StreamReader sr = new StreamReader (iniPath);
        string[] list = sr.ReadToEnd ().Split (new char[]{ '=' });
        sr.Close ();

        // The whole file is split on '=', so only the exact text "last_achivement=true" enables
        // display; with a trailing newline, list[1] is "true\n" and the result is false.
        if (list [0] == "last_achivement" && list[1] == "true")
            return true;
        return false;
    }

    public void Add()
    {
        // Counts from the saved value, because metaCounter is loaded only when active; the count
        // is saved whether or not active is set.
        metaCounter = SaveManager.Instance.GetInt("MetaCounter") + 1;
        SaveManager.Instance.SaveInt("MetaCounter", metaCounter);
    }

    void OnGUI()
    {
        if (active)
        {
            int w = Screen.width, h = Screen.height;

            GUIStyle style = new GUIStyle();

            Rect rect = new Rect(0, 0, w, h);
            style.alignment = TextAnchor.LowerRight;
            style.fontSize = h * 2 / 100;
            style.normal.textColor = new Color(255.0f, 255.0f, 255.0f, 1.0f);
            string text = metaCounter.ToString();
            GUI.Label(rect, text, style);
        }
    }
}
