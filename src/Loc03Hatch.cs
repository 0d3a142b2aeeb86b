/*
 * Moves the hatch. toD switches the camera to location 4 and sets the MoveHatch bool true, while
 * toB only sets it back to false. No save state is restored here.
 */
using UnityEngine;

public class Loc03Hatch : MonoBehaviour {

   public static Loc03Hatch Instance;
   public Animator anim;
 
   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   public void toD () {
      Camera.main.GetComponent<Loc03Camera>().ChangeLocation(4);
      anim.SetBool("MoveHatch", true);
   }

    public void toB() {
        anim.SetBool("MoveHatch", false);
    }

}
