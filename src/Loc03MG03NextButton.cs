/*
 * Arrow button that plays a click sound and asks the icon panel to rotate one row, taking the
 * direction from its parent's name and the row number from its own name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Loc03MG03NextButton : MonoBehaviour
{
    private int rowNum;
    public string orientation;
    Button button;

    void Start()
    {
        orientation = transform.parent.name;
        // int.Parse throws if this object's name is not a whole number.
        rowNum = int.Parse(this.gameObject.name);
        button = GetComponent<Button>();
        button.onClick.AddListener(()=> {MoveRow(); });
    }
    void MoveRow()
    {
        SoundManager.Instance.PlayAudioFile("loc03_mg03_click");
        Loc03MG03IconPanel.Instance.MoveRow(rowNum, orientation);
    }
}
