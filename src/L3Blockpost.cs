/*
 * Raises the blockpost plank with an animator trigger. This happens on load when Q304Done is
 * saved, or when L3LiftingMachine.Activate calls RisePlank.
 */
using UnityEngine;

public class L3Blockpost : MonoBehaviour {

   public static L3Blockpost Instance;
   public Animator anim;

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      if(ProfileManager.Instance.loc03States.Q304Done) {
         RisePlank();
      }
   }

   public void RisePlank () {
      anim.SetTrigger("Rise Plank");
   }
}
