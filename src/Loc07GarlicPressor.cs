/*
 * Drives the knives and garlic pressor in location 7. Q714 shows the minigame 3 pointer, mg03Done
 * hides it again, and Q716 plays the separate animation and makes the pressor collectable in
 * AreaC. Clicking the knives opens minigame 3 only while it is unfinished and the pointer is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc07GarlicPressor : MonoBehaviour
{
    public static Loc07GarlicPressor Instance;

    public Animator anim;

    public GameObject knifes;
    public GameObject mgPointer;
    public GameObject garlicPressor;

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
        if(ProfileManager.Instance.loc07States.Q714Done == true)
        {
            ShowMGPointer(true);
        }

        // This must follow the Q714 check so that a finished minigame wins.
        if(ProfileManager.Instance.loc07States.mg03Done == true)
        {
            ShowMGPointer(false);
        }

        if (ProfileManager.Instance.loc07States.Q716Done == true)
        {
            SeparateGarlicPressor();
            AddCIScriptToGarlicPressor();
        }

        knifes.GetComponent<Button>().onClick.AddListener(() => {
            LoadMG();
        });
    }

    void LoadMG()
    {
        if (ProfileManager.Instance.loc07States.mg03Done == false &&
            mgPointer.activeSelf == true)
        {
            Loc07MGManager.Instance.LoadMG(3);
        }
    }

    public void SeparateGarlicPressor()
    {
        anim.SetTrigger("Separate");
    }

    public void AddCIScriptToGarlicPressor()
    {
        // The area string is set right after the component is added, on the instance GetComponent
        // returns.
        garlicPressor.AddComponent<CollectableItem>();
        garlicPressor.GetComponent<CollectableItem>().area = "AreaC";
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

}
