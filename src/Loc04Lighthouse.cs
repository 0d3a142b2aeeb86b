/*
 * Opens the lighthouse through minigame 1. Clicking the closed part loads that minigame. When mg01
 * is saved as done, Start plays the Hide animation and removes the pointer; otherwise it shows the
 * pointer to mark the open task.
 */
using UnityEngine.UI;
using UnityEngine;

public class Loc04Lighthouse : MonoBehaviour
{
    #region Variables
    public static Loc04Lighthouse Instance;

    Animator anim;

    public GameObject closed;
    public GameObject mgPointer;
    #endregion

    #region Methods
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

    void Start()
    {
        anim = GetComponent<Animator>();

        closed.GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowMG();
        });

        if (ProfileManager.Instance.loc04States.mg01Done)
        {
            Open();
            ShowMGPointer(false);
        }
        else
        {
            ShowMGPointer(true);
        }
    }

    public void ShowMG()
    {
        Loc04MGManager.Instance.LoadMG(1);
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    /// <summary>
    /// Opening is the Hide trigger on this object's Animator.
    /// </summary>
    public void Open()
    {        
        anim.SetTrigger("Hide");
    }
    #endregion
}
