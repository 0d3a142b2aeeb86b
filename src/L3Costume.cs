/*
 * Switches between three costume objects: plain, with helmet, and the D variant. AddHelmet toggles
 * the first two as a pair. ShowCostumeD, or a saved Q308Done, reveals the D version. Loc03Capsule
 * calls MoveCostumeDown during its test.
 */
using UnityEngine;
using UnityEngine.UI;

public class L3Costume : MonoBehaviour {

    public static L3Costume Instance;
    public Animator anim;
    public GameObject costume;
    public GameObject costumeWithHelmet;
    public GameObject costumeD;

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
        if(ProfileManager.Instance.loc03States.Q308Done) {
            costume.SetActive(false);
            costumeWithHelmet.SetActive(false);
            costumeD.SetActive(true);
        }
    }

    /// <summary>
    /// True shows the helmet version and hides the plain one, and false does the reverse, so
    /// exactly one of the two is active afterward.
    /// </summary>
    public void AddHelmet (bool value) {
        costume.SetActive(!value);
        costumeWithHelmet.SetActive(value);
    }

    public void ShowCostumeD () {
        costumeD.SetActive(true);
    }

    public void MoveCostumeDown () {
        anim.SetTrigger("MoveDown");
    }

}
