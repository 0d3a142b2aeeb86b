/*
 * A tile in the slide puzzle whose color starts as its object name. Its Start can register with
 * Loc04MG03.Instance because every Awake runs before any Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04MG03Button : MonoBehaviour
{
    public string color = "";

    private void Start()
    {
        color = gameObject.name;
        if(color == "Empty")
        {
            Loc04MG03.Instance.SetEmpty(gameObject);
        }
        gameObject.GetComponent<Button>().onClick.AddListener(() => { Press(); });
    }

    /// <summary>
    /// Pressing the empty tile only rewrites Empty onto itself; any other tile swaps with the empty
    /// one wherever it sits.
    /// </summary>
    public void Press()
    {
        SoundManager.Instance.PlayAudioFile("loc04_mg03_click");
        Loc04MG03.Instance.currentEmpty.GetComponent<Loc04MG03Button>().ChangeButtonColor(color);
        if(color != "Empty")
        {
            Loc04MG03.Instance.currentEmpty = gameObject;
            ChangeButtonColor("Empty");
        }
        Loc04MG03.Instance.Check();

    }

    /// <summary>
    /// Loads the sprite named after the color, for example Button(Red).
    /// </summary>
    private void ChangeButtonColor(string value)
    {
        color = value;
        Sprite newSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc04/MG3/Button(" + value +")");
        GetComponent<Image>().overrideSprite = newSprite;
    }


}
