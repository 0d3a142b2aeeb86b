/*
 * Controls the location 2 pump. CheckSave restores bucket, piston and hose visibility from save
 * flags. LoadAnimatedSequence runs a timed scene made of three chained coroutines, each waiting
 * two seconds. First the pump runs and water flows. Next the hose is destroyed and the buckets
 * swap by animation. Then the splash plays, the grass pointer appears and the cursor returns. Two
 * seconds later the drops are shown, and the cursor stays hidden for the first four seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Loc02Pump : MonoBehaviour {

    public static Loc02Pump Instance;
    public Animator anim;
    public GameObject waterEffect;

    [Header("Buckets")]
    public GameObject emptyBucket;
    public GameObject waterBucket;

    [Header("Pump")]
    public GameObject pump;
    public GameObject hoseGO;
    public GameObject bucketHose;
    public GameObject pistonGO;

   

   private void Awake () {
      if (Instance == null) {
         Instance = this;
      }
      else {
         Destroy(gameObject);
      }
   }

   private void Start () {
      CheckSave();
   }

    private void CheckSave() {

        if(ProfileManager.Instance.loc02States.mg02Done) {
            ShowBuckets(true);
        }

        if(ProfileManager.Instance.loc02States.Q204Done) {
            AddPiston();
        }

        // This check runs after the two above, so a saved Q204_2Done hides the buckets even if
        // mg02Done has just shown them.
        if(ProfileManager.Instance.loc02States.Q204_2Done) {
            ShowBucketHose(false);
            ShowBuckets(false);
        }

    }

    public void AddPiston() {
        pump.name = "Q204_2_Pump";
        ShowPiston(true);
    }

    public void AddHose() {
        ShowBucketHose(true);
    }

    public void PumpWater(bool status) {
        // Pump is an animator bool, so the pumping animation keeps going until WaitThenHideBuckets
        // sets it false.
        anim.SetBool("Pump", status);
    }

    public void ShowPiston(bool status) {
        pistonGO.SetActive(status);
    }

    public void ShowHose(bool status) {
        hoseGO.SetActive(status);
    }

    public void ShowBucketHose(bool status) {
        bucketHose.SetActive(status);
    }

    public void ShowBuckets(bool status) {
        emptyBucket.SetActive(status);
        waterBucket.SetActive(status);
    }

    public void LoadAnimatedSequence() {
        Cursor.visible = false;
        PumpWater(true);
        SoundManager.Instance.PlayAudioFile("loc02_hose_working");
        waterEffect.SetActive(true);
        StartCoroutine(WaitThenHideBuckets());
    }

    private IEnumerator WaitThenHideBuckets() {
        yield return new WaitForSeconds(2f);
        PumpWater(false);
        // The hose is destroyed rather than hidden, so ShowBucketHose cannot be used again after
        // this sequence in the same scene.
        Destroy(bucketHose);
        waterBucket.GetComponent<Animator>().SetTrigger("GoLower");
        emptyBucket.GetComponent<Animator>().SetTrigger("GoUp");
        StartCoroutine(WaitThenShowSplash());
    }

    private IEnumerator WaitThenShowSplash() {
        yield return new WaitForSeconds(2f);
        SoundManager.Instance.PlayAudioFile("loc02_water_splash");
        Camera.main.GetComponent<Loc02SmoothCamera2D>().ShowWaterFX();
        Loc02Grass.Instance.ShowMGPointer(true);
        Cursor.visible = true;
        StartCoroutine(WaitThenShowDrops());
    }

    private IEnumerator WaitThenShowDrops() {
        yield return new WaitForSeconds(2f);
        L2DropHandler.Instance.ShowDrops(true);
    }
}
