/*
 * Handles the cabin. Until mg02Done is saved, Open loads MG 2 through Loc03MGManager; after that,
 * Open shows the cabin panel instead. Hide removes the pointer and swaps the closed cabin for the
 * unlocked one, and Start calls Hide on load once mg02Done is saved.
 */
using UnityEngine;

public class Loc03Cabin : MonoBehaviour {

   public static Loc03Cabin Instance;
   public GameObject closed;
   public GameObject unlocked;
   public GameObject mgPointer;

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      if(ProfileManager.Instance.loc03States.mg02Done) {
         Hide();
      }
   }

   public void Open () {
      if(ProfileManager.Instance.loc03States.mg02Done) {
         Loc03HiddenPanelsManager.Instance.ShowACabin();
      }
      else {
         Loc03MGManager.Instance.LoadMG(2);
      }
   }

   public void Hide () {
      mgPointer.SetActive(false);
      closed.SetActive(false);
      unlocked.SetActive(true);
   }

}
