using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent singleton that sets the mouse cursor image from Data/Cursors: the main cursor, or
/// the gears, transition and search cursors while such an object is hovered.
/// </summary>
public class CursorManager : MonoBehaviour
{
    public static CursorManager Instance;

    /// <summary>
    /// true shows the game's main cursor after a reset, false the system cursor. The options
    /// toggle flips it and saves it as "CursorMode".
    /// </summary>
    public bool showMain = true;

    private List<CursorInfo> cursors = new List<CursorInfo>();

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

        CursorParser parser = new CursorParser();
        cursors = parser.ParseCursors();
    }

    void Start()
    {
        // Read in Start so that SaveManager has loaded the save file in its Awake.
        if (SaveManager.Instance.HasKey("CursorMode"))
        {
            showMain = bool.Parse(SaveManager.Instance.GetString("CursorMode"));
        }
        Reset();
    }

    public void ShowGearsCursor()
    {
        SetCursorByID("gears");
    }

    public void ShowTransitionCursor()
    {
        SetCursorByID("transition");
    }

    public void ShowSearchCursor()
    {
        SetCursorByID("search");
    }

    /// <summary>
    /// Back to the main cursor, or to the system cursor when showMain is off.
    /// </summary>
    public void Reset()
    {
        if (showMain)
        {
            SetCursorByID("main");
        }
        else
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    /// <summary>
    /// true hides the cursor; false shows it again, reset to the main one.
    /// </summary>
    public void HideCursor(bool value)
    {
        Cursor.visible = !value;

        if (!value)
        {
            Reset();
        }
    }

    /// <summary>
    /// An inactive entry gives the system cursor; an unknown id changes nothing.
    /// </summary>
    private void SetCursorByID(string id)
    {
        for (int i = 0; i < cursors.Count; i++)
        {
            if (cursors[i].GetID() == id)
            {
                if (cursors[i].GetActive())
                {
                    Texture2D image = Resources.Load<Texture2D>(cursors[i].GetCursorImagePath());
                    Cursor.SetCursor(image, Vector2.zero, CursorMode.Auto);
                }
                else
                {
                    Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                }
                return;
            }
        }
    }
}
