/*
 * The note buttons of the memory minigame: they can be locked all together, or pressed one at a
 * time to feed notes into Loc05MG03.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG03ButtonPanel : MonoBehaviour
{
    public static Loc05MG03ButtonPanel Instance;

    public Button[] buttons;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void LockButtons(bool value)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].interactable = !value;
        }
    }

    public void SetNote(int value)
    {
        SoundManager.Instance.PlayAudioFile("loc05_mg03_click");

        // The pressed button stays disabled until the next unlock, so each note can be entered
        // once per attempt; value is both the button index and the note sent.
        buttons[value].interactable = false;
        Debug.Log(value);
        Loc05MG03.Instance.WriteCombination(value);
    }
}
