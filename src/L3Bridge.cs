/*
 * Shows the bridge repair in two stages. AddPlank activates the fixed bridge; AddNail then shows
 * the nails, hides the broken bridge and makes the fixed bridge inert. Start replays both stages
 * from Q303Done and Q313Done without sound.
 */
using UnityEngine;

public class L3Bridge : MonoBehaviour {

   public static L3Bridge Instance;
   public GameObject brokenBridge;
   public GameObject fixedBridge;
   public GameObject nails;

   private void Awake () {
      if(Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      if(ProfileManager.Instance.loc03States.Q303Done) {
         fixedBridge.SetActive(true);
      }

      if(ProfileManager.Instance.loc03States.Q313Done) {
         brokenBridge.SetActive(false);
         // Same steps as AddNail, minus the sound and the nails. Removing the Slot and adding a
         // CanvasGroup with raycasts and interaction off means the finished bridge no longer acts
         // as a slot or catches pointer raycasts.
         Destroy(fixedBridge.GetComponent<Slot>());
         fixedBridge.AddComponent<CanvasGroup>();
         fixedBridge.GetComponent<CanvasGroup>().blocksRaycasts = false;
         fixedBridge.GetComponent<CanvasGroup>().interactable = false;
      }
   }

    public void AddNail() {
        SoundManager.Instance.PlayAudioFile("loc03_hammering");
        nails.SetActive(true);
        brokenBridge.SetActive(false);
        Destroy(fixedBridge.GetComponent<Slot>());
        fixedBridge.AddComponent<CanvasGroup>();
        fixedBridge.GetComponent<CanvasGroup>().blocksRaycasts = false;
        fixedBridge.GetComponent<CanvasGroup>().interactable = false;
    }

    public void AddPlank() {
        SoundManager.Instance.PlayAudioFile("loc03_mood_move");
        fixedBridge.SetActive(true);
    }
}
