/*
 * Restores and animates the traffic lights. ShowRedLamp and ShowGreenLamp add the lamps, FixWire
 * mends the wire, and FixLights plays the final lights animation. Start replays these from the
 * location save in a fixed order: lamps first, then the wire for Q301Done, then the lights for
 * Q302Done.
 */
using UnityEngine;

public class L3TrafficLights : MonoBehaviour {

    public static L3TrafficLights Instance;
    private Animator anim;
    public GameObject redLamp;
    public GameObject yellowLamp;
    public GameObject greenLamp;
    public GameObject cutWire;
    public GameObject fixedWire;

    //bool
    public bool redl;
    public bool greenl;

    private void Awake() {
        if(Instance == null) {
            Instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start () {
        anim = GetComponent<Animator>();
        // Both lamp objects are activated unconditionally, so the saved flags only decide which
        // animator triggers fire.
        greenLamp.SetActive(true);
        redLamp.SetActive(true);

        if(ProfileManager.Instance.loc03States.greenLamps) {
            ShowGreenLamp(true);
        }

        if(ProfileManager.Instance.loc03States.redLamps) {
            ShowRedLamp(true);
        }

        if(ProfileManager.Instance.loc03States.Q301Done) {
            yellowLamp.SetActive(true);
            cutWire.SetActive(false);
            fixedWire.SetActive(true);
        }     

        if(ProfileManager.Instance.loc03States.Q302Done) {
            anim.SetTrigger("Lights");
        }
    }

    public void FixLights () {
        anim.SetTrigger("Lights");
    }

    /// <summary>
    /// The same three steps as the Q301Done branch in Start.
    /// </summary>
    public void FixWire () {
        yellowLamp.SetActive(true);
        cutWire.SetActive(false);
        fixedWire.SetActive(true);
    }

    public void ShowRedLamp (bool value) {
        // The save flag is written here, so a reload through Start fires the same trigger again.
        ProfileManager.Instance.loc03States.redLamps = true;
        anim.SetTrigger("Red Lamp");
        redl = true;
    }

    public void ShowGreenLamp (bool value) {
        ProfileManager.Instance.loc03States.greenLamps = true;
        anim.SetTrigger("Green Lamp");
        greenl = true;
    }
}
