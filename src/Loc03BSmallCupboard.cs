/*
 * Controls the small cupboard. HideLock plays the lock-removal animation and adds a cursor
 * component to the closed door. Open shows the cupboard panel and swaps the closed object for the
 * open one, but only while Loc03Manager.cupboardDoor is set. Start replays HideLock when Q312Done
 * is saved.
 */
using UnityEngine;

public class Loc03BSmallCupboard : MonoBehaviour {

   public static Loc03BSmallCupboard Instance;
   public GameObject closed;
   public GameObject open;

   private Animator anim;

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

      if (ProfileManager.Instance.loc03States.Q312Done) {
         HideLock();
      }
   }

   public void HideLock () {
      anim.SetTrigger("HideLock");
      closed.AddComponent<CursorSearchCharger>();
   }

   public void Open() {
      if (Loc03Manager.Instance.cupboardDoor) {
         Loc03HiddenPanelsManager.Instance.ShowBSmallCupboard();
         CursorManager.Instance.Reset();
         closed.SetActive(false);
         open.SetActive(true);
      }
   }
}
