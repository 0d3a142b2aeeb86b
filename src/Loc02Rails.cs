/*
 * Swaps the broken rails for the fixed ones, toggling the two objects in opposite directions. This
 * happens when ShowFixedRails is called or on load when Q210Done is saved.
 */
using UnityEngine;

public class Loc02Rails : MonoBehaviour {

    public static Loc02Rails Instance;
    public GameObject brokenRails;
    public GameObject fixedRails;


   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      if (ProfileManager.Instance.loc02States.Q210Done) {
         ShowFixedRails();
      }
   }

    public void ShowFixedRails() {
        brokenRails.SetActive(false);
        fixedRails.SetActive(true);
    }
}
