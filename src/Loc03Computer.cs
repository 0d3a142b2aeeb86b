/*
 * Ends the location. Hide plays the computer's hide animation and the camera's cinema effect, then
 * after five seconds asks GameManager to load the next level. ShowWheel toggles the wheel, which
 * Loc03ComputerScreen hides when it adds quest Q309.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loc03Computer : MonoBehaviour {

   public static Loc03Computer Instance;
   private Animator anim;
   public GameObject wheel;

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      anim = GetComponent<Animator>();
   }

   public void Hide () {
      anim.SetTrigger("Hide");
      Loc03Camera.Instance.ShowCinemaFX();
      StartCoroutine(WaitThenLoadNext());
   }

   private IEnumerator WaitThenLoadNext() {
      // WaitForSeconds counts scaled time, so a zero time scale holds back the level change.
      yield return new WaitForSeconds(5f);
      GameManager.Instance.LoadNextLevel();
   }

   public void ShowWheel(bool value) {
      wheel.SetActive(value);
   }
}
