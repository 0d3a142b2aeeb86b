/*
 * Owns the area A lever and its red and green lights. The first pull after Q113, Q102 and Q115 are
 * all done records Q114 through the journal, turns the light green and starts the cabin's first
 * move. Any other pull only plays the lever sound. Loc01Safe calls LowerLeverAfterMachinePartTaken
 * to run the cabin's second move.
 */
using UnityEngine;

public class Loc01LeverManagerAreaA : MonoBehaviour {

    public static Loc01LeverManagerAreaA Instance;

    public GameObject greenLight;
    public GameObject redLight;

    public GameObject lever;

    /// <summary>
    /// This is set from the saved Q114 or after the first successful pull, and it stops the cabin
    /// from being activated twice.
    /// </summary>
    private bool cabinMoved;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        if (ProfileManager.Instance.loc01States.Q114Done)
        {
            cabinMoved = true;

            greenLight.SetActive(true);
            redLight.SetActive(false);
        }
    }

    public void LowerLever()
    {
        lever.GetComponent<Animation>().Play("LowerLever");

        if (!cabinMoved && ProfileManager.Instance.loc01States.Q113Done && ProfileManager.Instance.loc01States.Q102Done && ProfileManager.Instance.loc01States.Q115Done)
        {
            cabinMoved = true;

            Journal.Instance.ActionQuest("Q114", "mg_lever", "");

            greenLight.SetActive(true);
            redLight.SetActive(false);

            Loc01Cabin.Instance.ActivateCabin();

            SoundManager.Instance.PlayAudioFile ("loc01_something_engaged");
        }
        else
        {
            SoundManager.Instance.PlayAudioFile("loc01_lever");
        }
    }

    public void LowerLeverAfterMachinePartTaken()
    {
        SoundManager.Instance.PlayAudioFile ("loc01_engine_run");
        lever.GetComponent<Animation>().Play("LowerLever");

        Loc01Cabin.Instance.FinishActivateCabin();
    }
}
