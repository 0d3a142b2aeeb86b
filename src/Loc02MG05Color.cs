/*
 * Holds one slot's colour index and cycles it through four named colours. Position 1 steps forward
 * and any other value steps back, wrapping at both ends. Each change loads the matching sprite
 * from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG05Color : MonoBehaviour
{
    private int currentColorNumber;
    private Image image;
    private string[] colors = new string[] { "RED", "GREEN", "BLUE","YELLOW" };

    private void Start()
    {
        image = GetComponent<Image>();
        currentColorNumber = 0;
    }

    public void ChangeColor(int pos)
    {
        int colorNumber;

        if (pos == 1)
        {
            colorNumber = currentColorNumber + 1;
        }
        else
        {
            colorNumber = currentColorNumber - 1;
        }

        // Example: at 3 (YELLOW), stepping forward gives 4, which wraps to 0 (RED); at 0, stepping
        // back gives -1, which wraps to 3.
        if (colorNumber >= colors.Length)
        {
            colorNumber = 0;
        }
        else if (colorNumber < 0)
        {
            colorNumber = 3;
        }

        currentColorNumber = colorNumber;
        Debug.Log(colorNumber);
        LoadColor(colors[colorNumber]);
    }

    void LoadColor(string color)
    {
        Debug.Log("Load Color");
        image.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc02/MG05/" + color);
    }

    /// <summary>
    /// Returns a one-based digit, so a slot showing RED gives "1". Slots start at index 0 whatever
    /// sprite they display before their first change.
    /// </summary>
    public string GetCurrentColorNumber()
    {
        return (currentColorNumber+1).ToString();
    }
}
