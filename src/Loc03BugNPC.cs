/*
 * Holds only the single-instance reference; a second copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class Loc03BugNPC : MonoBehaviour {

    public static Loc03BugNPC Instance;

    private void Awake() {
        if(Instance == null) {
            Instance = this;
        }
        else {
            Destroy(gameObject);
        }
    }


}
