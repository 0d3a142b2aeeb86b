/*
 * Guards MG 5 for the control panel. ShowMG loads it only while mg05Done is unset. Hide removes
 * the pointer and triggers the balance's Active animation, and Start calls Hide on load once
 * mg05Done is saved.
 */
using UnityEngine;

public class Loc03ControlPanel : MonoBehaviour {

    public static Loc03ControlPanel Instance;

    public GameObject mgPointer;
    public GameObject balance;

    private void Awake() {
       if(Instance == null) {
          Instance = this;
       }
       else {
          Destroy(gameObject);
       }
    }

    private void Start() {
        if(ProfileManager.Instance.loc03States.mg05Done) {
            Hide();
        }
    }

    public void ShowMG () {
        if(!ProfileManager.Instance.loc03States.mg05Done) {
            Loc03MGManager.Instance.LoadMG(5);
        }
    }

    public void Hide () {
        mgPointer.SetActive(false);
        balance.GetComponent<Animator>().SetTrigger("Active");
    }

}
