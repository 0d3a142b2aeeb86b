/*
 * Makes a button a move control: its parent's name gives the direction and its own name, parsed as
 * an integer, the row or column number passed to MoveFields.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintMGMover : MonoBehaviour
{
    int rowNum;
    public string orientation;
    Button button;
    public HintMGFields fields;

    void Start()
    {
        orientation = transform.parent.name;
        rowNum = int.Parse(gameObject.name);
        button = GetComponent<Button>();
        button.onClick.AddListener(() => MoveRow());
    }

    void MoveRow()
    {
        SoundManager.Instance.PlayAudioFile("hint_beep");
        fields.MoveFields(rowNum, orientation);
    }

}
