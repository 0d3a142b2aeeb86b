/*
 * Deactivates its object in Awake until Q204Done is saved.
 */
using UnityEngine;

public class Loc2Drop : MonoBehaviour {

   private void Awake () {
      if(!ProfileManager.Instance.loc02States.Q204Done) {
         gameObject.SetActive(false);
      }
   }

}
