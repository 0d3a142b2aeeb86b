/*
 * A swappable part. On a first press (no part selected yet) it plays its pressed animation and
 * stops being clickable, so it can't be chosen as its own partner. On a second press it only
 * reports itself, and ResetButton, called after the swap, restores the first part.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG05Part : MonoBehaviour
{
    Animator anim;
    Button button;
    int rightPos;
    void Start()
    {
        anim = GetComponent<Animator>();
        button = GetComponent<Button>();
        button.onClick.AddListener(() => {Press();});
    }
    void Press()
    {
        SoundManager.Instance.PlayAudioFile("loc03_mg05_click");
        if(Loc03MG05.Instance.part1 == null)
        {
            anim.SetBool("Pressed", true);
            Loc03MG05.Instance.PressButton(this.gameObject);
            button.interactable = false;
        }
        else
        {
            Loc03MG05.Instance.PressButton(this.gameObject);
        }
        
    }

    public void ResetButton()
    {
        anim.SetBool("Pressed", false);
        button.interactable = true;
    }
}
