/*
 * Drives the barometer prop. Start restores its two parts from save flags: the arrow from Q314Done
 * and the weather station from Q311Done. AddArrow and AddWeather are the only places that set the
 * private part flags. Activate plays the rise to maximum and reports to Loc03Manager only once
 * both parts are in.
 */
using UnityEngine;

public class L3Barometr : MonoBehaviour {

   public static L3Barometr Instance;
   private Animator anim;
   public GameObject barometr;
   public GameObject weatherStation;
   public GameObject arrowGO;
   public GameObject wheel;

   //bool
   private bool arrowAdded;
   private bool weatherStationAdded;

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

    void Start() {
        // anim is assigned only here, so AddWeather and Activate depend on Start having run first.
        anim = GetComponent<Animator>();

        if(ProfileManager.Instance.loc03States.Q314Done) {
            AddArrow();
        }

        if(ProfileManager.Instance.loc03States.Q311Done) {
            AddWeather();
        }
    }

    public void Activate () {

        // If either part is missing, the call does nothing, and it can be made again later.
        if(weatherStationAdded && arrowAdded) {
            anim.SetTrigger("ToMax");
            Loc03Manager.Instance.SetBarometrStatus();
        }
    } 

    public void AddArrow () {
        arrowAdded = true;
        arrowGO.SetActive(true);
    }

    public void AddWeather () {
        weatherStationAdded = true;
        anim.SetTrigger("ShowWindows");
    }

    public void ShowWheel (bool value) {
        wheel.SetActive(value);
    }
}
