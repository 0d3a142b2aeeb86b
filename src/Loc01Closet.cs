/*
 * Controls the closet door, its light and a speech bubble. Clicking the closed door opens it,
 * hides the tutorial pointer if a tutorial instance exists, shows the bubble and takes quest
 * QG_ClosetDoor. Clicking the lit door opens the hidden closet panel only once Q109 is saved as
 * done. If Q109 is already done at load, the QuestGiver component is removed and the light is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Closet : MonoBehaviour
{
    public static Loc01Closet Instance;

    public GameObject doorClosed;
    public GameObject doorLight;
    public GameObject doorOpen;

    public GameObject bubbleCloud;

    private bool questGiven;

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
        if (ProfileManager.Instance.loc01States.Q109Done)
        {
            Destroy(GetComponent<QuestGiver>());
            questGiven = true;
            ShowClosetLight(true);
        }

        doorClosed.GetComponent<Button>().onClick.AddListener(() => { OpenCloset(); });

        doorLight.GetComponent<Button>().onClick.AddListener(() => { ShowCloset(); });
    }

    void OpenCloset()
    {
        SoundManager.Instance.PlayAudioFile("loc01_cellar_door_open");
        doorClosed.SetActive(false);
        doorLight.SetActive(true);
        doorOpen.SetActive(true);

        if(Loc01Tutorial.Instance != null){
        Loc01Tutorial.Instance.pointerToCloset.SetActive(false);
    }

        ShowBubble(true);
        Journal.Instance.TakeQuest("QG_ClosetDoor");
    }

    void ShowCloset()
    {
        if (ProfileManager.Instance.loc01States.Q109Done)
        {
            Loc01HiddenPanelsManager.Instance.ShowBCloset();
        }
    }

    private void ShowBubble(bool value)
    {
        bubbleCloud.SetActive(value);
    }

    /// <summary>
    /// This always hides the bubble first. The status argument only switches the door light's alpha
    /// between a high and a low value; the light object stays active either way.
    /// </summary>
    public void ShowClosetLight(bool status)
    {
        ShowBubble(false);
        
        Color lightColor;
        
        lightColor = doorLight.GetComponent<Image>().color;

        if(status){            
        lightColor.a = 255;
        doorLight.GetComponent<Image>().color = lightColor;
        }
        else{
        lightColor.a = 1f;
        doorLight.GetComponent<Image>().color = lightColor;
        }
    }



       
}
