/*
 * Plays the bug's Move animation, on demand or on load when Q301Done is saved. Q301Done is the
 * same flag that restores the fixed wire in L3TrafficLights.
 */
using UnityEngine;

public class Loc03Bug : MonoBehaviour {

    public static Loc03Bug Instance;
    public Animator anim;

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
        if(ProfileManager.Instance.loc03States.Q301Done) {
            Move();
        }
    }

    public void Move () {
        anim.SetTrigger("Move");
    }

}
