/*
 * Controls the clock prop. Broke clears clockSound, switches the background ambience and triggers
 * the break animation. Start calls Broke on load when Q310Done is saved.
 */
using UnityEngine;

public class L3Clock : MonoBehaviour {

    public static L3Clock Instance;
    private Animator anim;
    public GameObject clock;
    public GameObject brokenClock;
    public GameObject fx;

    /// <summary>
    /// Public so other scripts can read it; it starts true and only Broke sets it false.
    /// </summary>
    public bool clockSound = true;

    private void Awake () {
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

        if(ProfileManager.Instance.loc03States.Q310Done) {
            Broke();
        }
    }

    public void Broke () {
        clockSound = false;
        SoundManager.Instance.ChangeBackgroundMusic("loc03_area_B_ambient");
        anim.SetTrigger("BreakClock");
    }

    public void PlayAudioSound() {
        SoundManager.Instance.PlayAudioFile("loc02_mg03_expload");
    }

}
