/*
 * Gives a tile a green wire sprite when L1MG1Manager.SetState completes it through the tile before
 * it; the image is taken in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class L1MG1SpecialButton : MonoBehaviour
{
    public Image image;
    void Start()
    {
        image = GetComponent<Image>();
    }

    public void ChangeSprite()
    {
        image.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire3_green");
    }

    public void Change49Sprite()
    {
        image.overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire4_green");
    }
}
