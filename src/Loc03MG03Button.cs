/*
 * Takes its type from its GameObject name and plays a click on every press. A press is passed to
 * Loc03MG03 for any type except "Empty", and ResetButton toggles its "Pressed" animator flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG03Button : MonoBehaviour
{
    Animator anim;



    Button button;
    public string type;

    private void Start()
    {
        type = gameObject.name;
        anim = GetComponent<Animator>();
        button = GetComponent<Button>();
        button.onClick.AddListener(delegate () { Press(); });
    }

    void Press()
    {
        SoundManager.Instance.PlayAudioFile("loc03_mg03_click");
        if (type != "Empty") { Loc03MG03.Instance.PressButton(this); }
    }

    public void ResetButton()
    {
        Debug.Log("Reset Button");
        anim.SetBool("Pressed", true);
        anim.SetBool("Pressed", false);
    }
}
