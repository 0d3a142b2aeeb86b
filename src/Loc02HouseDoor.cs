/*
 * Singleton house door. Once Q205 is done it stops giving its quest and either becomes the entry
 * to minigame 1 or, if mg01 is already done, opens outright. Before Q205 the door keeps its scene
 * setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02HouseDoor : MonoBehaviour
{
	public static Loc02HouseDoor Instance;

	public GameObject doorOpened;
    public GameObject doorClosed;
    public GameObject mgPointer;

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

    // Start is called before the first frame update
    void Start()
    {
        if(ProfileManager.Instance.loc02States.Q205Done==true)
        {
            // The old listeners and the QuestGiver are removed first, so neither branch below
            // keeps the quest-giving click.
            doorClosed.GetComponent<Button>().onClick.RemoveAllListeners();
            Destroy(doorClosed.GetComponent<QuestGiver>());
            
            if(ProfileManager.Instance.loc02States.mg01Done==true)
            {
                OpenDoor();
            }
            else
            {
                ShowMGPointer();
            }
        }
    }

    public void ShowMGPointer()
    {
        Debug.Log("blablablabla");
        // Removing the Slot and adding the listener turns the closed door into a plain minigame
        // button.
        Destroy(doorClosed.GetComponent<Slot>());
        doorClosed.GetComponent<Button>().onClick.AddListener(delegate { ShowMG(); });

        mgPointer.SetActive(true);
    }

    void ShowMG()
    {
        //add minigame
        Loc02MGManager.Instance.LoadMG(1);
    }

    public void OpenDoor()
    {
        // The pointer is hidden too, so only the open visual is left whichever path reached this
        // method.
        mgPointer.SetActive(false);
        doorOpened.SetActive(true);
        doorClosed.SetActive(false);
    }
}
