/*
 * Keypad key: each click plays a sound and passes its GameObject's name, parsed as an integer, to
 * L1MG5Manager.EnterCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class L1MG5Button : MonoBehaviour
{
    public L1MG5Manager mg05Manager;
    Button button;

    // Use this for initialization
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(() => PressButton());
    }

    void PressButton()
    {
        SoundManager.Instance.PlayAudioFile("loc01_mg05_click");
        mg05Manager.EnterCode(int.Parse(gameObject.name));
    }

}
