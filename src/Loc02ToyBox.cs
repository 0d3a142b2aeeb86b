/*
 * Shows the toy box closed or open. OpenBox swaps the two objects, and ShakeBox plays a shake
 * animation. Start opens the box on load when Q215Done is saved and fetches anim, so ShakeBox
 * depends on Start having run.
 */
using UnityEngine;

public class Loc02ToyBox : MonoBehaviour {

    public static Loc02ToyBox Instance;

    private Animator anim;
    public GameObject closed;
    public GameObject opened;

    private void Awake() {
       if (Instance == null) {
          Instance = this;
       }
       else {
          Destroy(gameObject);
       }
    }

    // Start is called before the first frame update
    void Start () {
        anim = GetComponent<Animator>();

        if(ProfileManager.Instance.loc02States.Q215Done) {
            OpenBox();
        }     
    }

    public void OpenBox () {
        opened.SetActive(true);
        closed.SetActive(false);
    }

    public void ShakeBox () {
        anim.SetTrigger("Shake");
    }

   
}
