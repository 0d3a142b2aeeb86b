/*
 * Runs the switchboard in two stages. Before Q105, its button only plays a click sound. ShowLamps,
 * which also runs at load when Q105 is done, removes the button's QuestGiver and makes the button
 * open MG 1 once Q103 is done. ShowLamp01On, which runs when mg01Done is saved, turns lamp 1 on,
 * enables the jar and its area changer, and removes the search cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Switchboard : MonoBehaviour
{
    public static Loc01Switchboard Instance;

    public Button button;

    public GameObject lamp01Off;
    public GameObject lamp01On;
    public GameObject lamp02On;

    public GameObject jar;

    void Awake()
    {
        if (Instance == null) 
        {
            Instance = this;
        } 
        else 
        {
            Destroy (gameObject);
        }
    }

    void Start()
    {      
        button.onClick.AddListener(() => { PlaySound(); });

        if (ProfileManager.Instance.loc01States.Q105Done)
        {
            ShowLamps();
        }

        if (ProfileManager.Instance.loc01States.mg01Done)
        {
            ShowLamp01On();
        }
    }

    void ShowMG()
    {
        if (Journal.Instance.GetQuestDoneStatusByID("Q103"))
        {
            Loc01MGManager.Instance.LoadMG(1);
        }
    }

    public void PlaySound()
    {
        SoundManager.Instance.PlayAudioFile("loc01_click_to_panel");
    }

    public void ShowLamps()
    {
        SoundManager.Instance.PlayAudioFile("loc01_lamps_to_e_panel");

        Destroy (button.GetComponent<QuestGiver>());

		// Removing the sound listener first means a click now only tries to open MG 1.
		button.onClick.RemoveAllListeners ();
		button.onClick.AddListener(() => { ShowMG(); });

        button.gameObject.AddComponent<CursorSearchCharger>();

        lamp01Off.SetActive(true);
        lamp02On.SetActive(true);
    }

    public void ShowLamp01On()
    {
        jar.GetComponent<Button>().interactable = true;
        jar.GetComponent<AreaAJar>().AddAreaChanger();

        Destroy(button.gameObject.GetComponent<CursorSearchCharger>());

        DeleteQuestGiver();

        lamp01On.SetActive(true);
        lamp01Off.SetActive(false);
    }

    private void DeleteQuestGiver()
    {
        // This checks the switchboard's own object, while ShowLamps removed the QuestGiver from
        // the button's object.
        if (GetComponent<QuestGiver>() != null)
        {
            Destroy(GetComponent<QuestGiver>());
        }
    }
}
