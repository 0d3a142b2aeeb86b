/*
 * Plays the engine's Scale animation on request; anim is looked up in Start, so Scale needs Start
 * to have run.
 */
using UnityEngine;

public class Loc03Engine : MonoBehaviour {

    public static Loc03Engine Instance;
    private Animator anim;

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
    }

    public void Scale () {
        anim.SetTrigger("Scale");
    }

}
