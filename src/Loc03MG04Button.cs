/*
 * One numbered button of the ordered-press puzzle. A press hides it through the animator, turns
 * off its Button, collider and CanvasGroup input so it can't be pressed twice, and reports the
 * number in its object name to Loc03MG04. ResetButton turns all of that back on and clears the
 * hide flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03MG04Button : MonoBehaviour
{
    
    Animator anim;
    Button button;
    void Start()
    {
        anim = GetComponent<Animator>();
        button = GetComponent<Button>();
        button.onClick.AddListener(() => {Press();});
    }

    void Press()
    {
        anim.SetBool("Hide", true);
        SoundManager.Instance.PlayAudioFile("loc03_mg04_click");
        button.interactable = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        GetComponent<CanvasGroup>().interactable = false;
        Loc03MG04.Instance.WriteSequence(int.Parse(this.gameObject.name));
    }

    public void ResetButton()
    {
        anim.SetBool("Hide", false);
        button.interactable = true;
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        GetComponent<CanvasGroup>().interactable = true;
    }
}
