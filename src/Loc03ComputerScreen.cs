/*
 * Copies four repair flags from Loc03Manager onto the screen's animator bools every frame. It also
 * adds quest Q309 whenever that quest is neither taken nor done, hiding the computer's wheel at
 * the same time.
 */
using UnityEngine;

public class Loc03ComputerScreen : MonoBehaviour {

    public static Loc03ComputerScreen Instance;
    public Animator anim;

    private void Awake() {
       if(Instance == null) {
          Instance = this;
       }
       else {
          Destroy(gameObject);
       }
    }

    private void Update() {
        CheckStatus();

        // This check runs every frame. The quest is added on the first frame it is missing, and
        // the block is skipped once the quest is taken or done.
        if(!Journal.Instance.GetQuestTakenStatusByID("Q309") && !ProfileManager.Instance.loc03States.Q309Done) {
            Journal.Instance.AddNewQuestByID("Q309");
            Loc03Computer.Instance.ShowWheel(false);
        }
    }

    private void CheckStatus () {
        anim.SetBool("ControlPanel(fixed)", Loc03Manager.Instance.controlPanelStatus);
        anim.SetBool("Barometr(fixed)", Loc03Manager.Instance.barometrStatus);
        anim.SetBool("Costume(fixed)", Loc03Manager.Instance.costumeStatus);
        anim.SetBool("Engine(fixed)", Loc03Manager.Instance.engineStatus);
    }
}
