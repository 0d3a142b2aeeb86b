/*
 * Manages the telescope. Before the lens is fitted, Update shows the wheel while the dragged item
 * is ci_lense and hides it when nothing is dragged. ShowLens runs for Q111 at load or when the
 * lens is added; it triggers the ShowLense animation, shows the lens and wheel, and makes the slot
 * open MG 3. ShowHoney runs for mg03Done; it shows the honey and destroys the slot. The
 * broken-telescope click sound plays once per save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Telescope : MonoBehaviour {

    public static Loc01Telescope Instance;

    private Animator anim;

    public GameObject lens;
    public GameObject honey;

    private bool showLens;
    private bool soundPlayed;
    public GameObject slot;
    public GameObject wheel;

    void Awake ()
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

    void Start ()
    {
        anim = GetComponent<Animator>();

        if (ProfileManager.Instance.loc01States.Q111Done)
        {
            soundPlayed = true;
            ShowLens();
        }

        if (ProfileManager.Instance.loc01States.mg03Done)
        {
            ShowHoney();
        }

        // Q111 done already marks the sound as played, so this flag only matters when the
        // telescope was clicked before Q111 was finished.
        if (ProfileManager.Instance.loc01States.Q111SoundPlayed)
        {
            soundPlayed = true;
        }

        lens.SetActive(showLens);
    }

    void ShowMG()
    {
        if (showLens)
        {
            Loc01MGManager.Instance.LoadMG(3);
        }
    }

    void Update ()
    {
        if (showLens == false)
        {
            if (DragHandler.itemBeingDragged != null)
            {
                // Every dragged item needs an InventoryWindowItem here. While any other item is
                // dragged, the wheel is left as it is.
                if (DragHandler.itemBeingDragged.GetComponent<InventoryWindowItem>().itemName == "ci_lense")
                {
                    wheel.SetActive(true);
                }
            }
            else
            {
                wheel.SetActive(false);
            }
        }
    }

    public void ShowLens ()
    {
        showLens = true;
        anim.SetTrigger ("ShowLense");
        wheel.SetActive(true);
        lens.SetActive (showLens);
        slot.GetComponent<Button>().onClick.AddListener(() => { ShowMG(); });
        slot.AddComponent<CursorSearchCharger>();
    }

    public void ShowHoney ()
    {
        honey.SetActive (true);
        wheel.SetActive(false);
        Destroy(slot.GetComponent<CursorSearchCharger>());
        Destroy(slot);
    }

    public void PlayBrokenSound ()
    {
        if (!soundPlayed)
        {
            SoundManager.Instance.PlayAudioFile ("loc01_click_to_telescope");
            soundPlayed = true;
            ProfileManager.Instance.loc01States.Q111SoundPlayed = true;
        }
    }
}
