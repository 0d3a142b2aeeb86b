/*
 * Hides the map by animation and reveals the glue object. This happens when Hide is called, or on
 * load when Q307Done is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc03Map : MonoBehaviour
{

    public static Loc03Map Instance;
    public Animator anim;
    public Button map;
    public GameObject glue;

    private void Awake() {
        if(Instance == null) {
            Instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    private void Start () {
       
        if(ProfileManager.Instance.loc03States.Q307Done) {
            Hide();
        }
    }

    public void Hide () {
        anim.SetTrigger("Hide");
        glue.SetActive(true);
    }
}
