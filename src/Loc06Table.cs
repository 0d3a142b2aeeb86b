/*
 * Drives the table in location 6 that opens minigame 2. Loc06River adds the click listener and
 * shows the pointer once Q606 is done. When mg02 is done, this Start hides the pointer, disables
 * the button and shows the valve.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc06Table : MonoBehaviour
{
    public static Loc06Table Instance;

    Animator anim;

    public Button table;
    public GameObject valve;
    public GameObject mgPointer;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // GetComponentInChildren also finds an Animator on this object itself, so either placement
        // works.
        anim = GetComponentInChildren<Animator>();

        if (ProfileManager.Instance.loc06States.mg02Done == true)
        {
            ShowMgPointer(false);
            DeactivateButton();
            ShowValve(true);
        }
    }

    public void AddListener()
    {
        // Existing listeners stay on the button; each call appends one more ShowMG handler.
        table.onClick.AddListener(ShowMG);
    }

    public void ShowMgPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    private void ShowMG()
    {
        Loc06MGManager.Instance.LoadMG(2);
    }

    public void DeactivateButton()
    {
        table.interactable = false;
    }

    public void ShowValve(bool value)
    {
        valve.gameObject.SetActive(value);
        anim.SetTrigger("ShowValve");
    }

}
