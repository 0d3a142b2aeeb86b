/*
 * Tracks the lifting machine's two parts, wheels and rope, and writes each to the location save
 * when added. Activate lowers the flag, spins the wheels and raises the blockpost plank. On load,
 * Start restores the added parts. If Q304Done is saved, it also replays the flag and wheel
 * triggers but leaves the plank to L3Blockpost, which restores it from the same flag.
 */
using UnityEngine;

public class L3LiftingMachine : MonoBehaviour {

   public static L3LiftingMachine Instance;
   public Animator anim;
   public GameObject wheels;
   public GameObject rope;
   public bool wheelsAdded;
   public bool ropeAdded;

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      if(ProfileManager.Instance.loc03States.rope) {
         AddRope(true);
      }
      if(ProfileManager.Instance.loc03States.wheels) {
         AddWheels(true);
      }

      if(ProfileManager.Instance.loc03States.Q304Done) {
         anim.SetTrigger("FlagDown");
         anim.SetTrigger("RotateWheels");
      }
   }

   public void AddWheels (bool value) {
      ProfileManager.Instance.loc03States.wheels = true;
      wheelsAdded = value;
      wheels.SetActive(value);
   }

   public void AddRope (bool value) {
      ProfileManager.Instance.loc03States.rope = true;
      ropeAdded = value;
      rope.SetActive(true);
   }

   public void Activate () {
      anim.SetTrigger("FlagDown");
      anim.SetTrigger("RotateWheels");
      L3Blockpost.Instance.RisePlank();
   }

}
