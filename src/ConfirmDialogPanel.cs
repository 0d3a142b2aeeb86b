/*
 * Singleton confirmation dialog. Init sets the panel's z to 10 and the message text, and attaches
 * the given yes and no actions to the buttons. DestroyPanel removes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class ConfirmDialogPanel: MonoBehaviour
{

    public static ConfirmDialogPanel Instance = null;


    public Button yesButton;
    public Button noButton;
    public Text textLabel;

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

    public void Init(string dialogText, Action yesAction, Action noAction)
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 10);

        textLabel.text = dialogText;

        // Listeners are added, never replaced, so calling Init twice makes one click run both
        // actions. Both actions must be non-null, because their Invoke methods are bound here.
        yesButton.onClick.AddListener(yesAction.Invoke);
        // Neither button closes the panel by itself; an action must call DestroyPanel if the
        // dialog should close.
        noButton.onClick.AddListener(noAction.Invoke);
    }

    public  void DestroyPanel()
    {
        Destroy(gameObject);
    }
}
