/*
 * Turns the house door from the MG 1 entry into a passage. Before mg01Done, the pointer appears
 * once Q313Done is saved, and ShowMG loads MG 1 only from then on. After mg01Done,
 * ChangeButtonListeners points the button at toB and adds a transition cursor; toB plays the door
 * sound and moves the camera to location 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03HouseDoor : MonoBehaviour {

    public static Loc03HouseDoor Instance;
    public Button button;
    public GameObject mgPointer;

    private void Awake () {
        if(Instance == null) {
            Instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    private void Start () {
        if(ProfileManager.Instance.loc03States.mg01Done) {
            ChangeButtonListeners();
        }
        else {
            if(ProfileManager.Instance.loc03States.Q313Done) {
                HideMGPointer(false);
            }           
        }   
    }

    public void ShowMG () {
        if(ProfileManager.Instance.loc03States.Q313Done) {
            Loc03MGManager.Instance.LoadMG(1);
        }
    }

    private void toB () {
        SoundManager.Instance.PlayAudioFile("loc03_a_door");
        Camera.main.GetComponent<Loc03Camera>().ChangeLocation(2);
    }

    public void HideMGPointer (bool value) {
        mgPointer.SetActive(!value);
    }

    public void ChangeButtonListeners () {
        // RemoveAllListeners clears only listeners added at runtime; any set in the inspector stay
        // attached.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => { toB(); });
        button.gameObject.AddComponent<CursorTransitionChanger>();
    }

}
