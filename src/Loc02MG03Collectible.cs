/*
 * Turns a button into a one-time pickup: the first click disables it and reports the object's name
 * to Loc02MG03.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG03Collectible : MonoBehaviour
{
    Button grabButton;

    void Start()
    {
        grabButton = GetComponent<Button>();
        grabButton.onClick.AddListener(() => { GrabCollectible(); });
    }

    void GrabCollectible()
    {
        grabButton.interactable = false;
        Loc02MG03.Instance.AddCollectible(gameObject.name);
    }
}
