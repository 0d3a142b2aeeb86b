/*
 * Opens MG 4 from the weather station. Hide removes the pointer and deactivates the station's
 * whole GameObject, and Start does this on load once mg04Done is saved.
 */
using UnityEngine;

public class Loc03WeatherStation : MonoBehaviour {

   public static Loc03WeatherStation Instance;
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
      if(ProfileManager.Instance.loc03States.mg04Done) {
         Hide();
      }
   }

   public void ShowMG() {
      Loc03MGManager.Instance.LoadMG(4);
   }

   public void Hide () {
      mgPointer.SetActive(false);
      gameObject.SetActive(false);
   }

}
