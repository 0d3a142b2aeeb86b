/*
 * Holds one slot's candy type, either a colour or "Empty", and forwards each click, with this
 * object's name, to Loc07MG01.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG01Button : MonoBehaviour
{
    public string type = "";

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate
        {
            PressButton();
        });
    }

    private void PressButton()
    {
        SoundManager.Instance.PlayAudioFile("loc07_mg01_click");
        Loc07MG01.Instance.ReplaceCandies(this.gameObject.name);
    }
}
