/*
 * Each keypad button lights itself when pressed and appends its buttonNumber to the parent panel's
 * sequence. The panel clears the light through ResetButton after every four-digit check.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG04Button : MonoBehaviour
{
    Animator anim;
    public int buttonNumber;
    Button button;
    Loc02MG04Panel buttonPanel;

    private void Start()
    {
        anim = GetComponent<Animator>();
        // Requires the direct parent to carry Loc02MG04Panel; otherwise Press fails on a null
        // panel.
        buttonPanel = transform.parent.GetComponent<Loc02MG04Panel>();
        button = GetComponent<Button>();
        button.onClick.AddListener(delegate() { Press(); });
    }

    void Press()
    {
        SoundManager.Instance.PlayAudioFile("loc02_mg04_click");
        anim.SetBool("Light", true);
        buttonPanel.WriteSequence(buttonNumber);
    }

    public void ResetButton()
    {
        anim.SetBool("Light", false);
    }
}
