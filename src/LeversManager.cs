/*
 * Runs a three-lever order puzzle. The red, yellow and green levers append 1, 2 and 3 to a shared
 * sequence string when pulled; 123 completes quest Q113, and any other full order puts everything
 * back. Start restores the saved stage: solved when Q113 is done, yellow lever inserted when Q112
 * is done, or red and green only. ShowYellowLever is the step that makes all three levers
 * clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeversManager : MonoBehaviour
{
    public static LeversManager Instance;

    public GameObject leverRed;
    public GameObject leverYellow;
    public GameObject leverGreen;

    public GameObject lampRed;
    public GameObject lampYellow;
    public GameObject lampGreen;

    public GameObject leverSlot;

    /// <summary>
    /// Starts null; null + 1 gives "1" in C#, so the first digit needs no setup, and ResetAllLevers
    /// empties it.
    /// </summary>
    string sequence;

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
        // Unsolved: the red and green lamps start off, and the yellow lamp is left as placed
        // unless the yellow lever is already in.
        if (ProfileManager.Instance.loc01States.Q113Done == false)
        {
            lampRed.SetActive(false);
            lampGreen.SetActive(false);
            if (ProfileManager.Instance.loc01States.Q112Done == true)
            {
                ShowYellowLever();
            }
            else
            {
                leverRed.SetActive(true);
                leverYellow.SetActive(false);
                leverGreen.SetActive(true);
            }
        }
        else
        {
            // Solved: every lever shows its lowered angle, every lamp is lit, the slot is gone and
            // no lever can be clicked.
            leverYellow.SetActive(true);
            Destroy(lampYellow.GetComponent<Animator>());
            Destroy(leverSlot);
            leverRed.GetComponent<Button>().interactable = false;
            leverYellow.GetComponent<Button>().interactable = false;
            leverGreen.GetComponent<Button>().interactable = false;
            leverRed.transform.eulerAngles = new Vector3(0f, 0f, -14);
            leverYellow.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            leverGreen.transform.eulerAngles = new Vector3(0f, 0f, -14);
            lampRed.SetActive(true);
            lampYellow.SetActive(true);
            lampGreen.SetActive(true);
        }
    }

    public void PlaySound()
	{
        SoundManager.Instance.PlayAudioFile("loc01_click_to_lever_panel");
    }

    public void ShowYellowLever()
    {
        SoundManager.Instance.PlayAudioFile("loc01_insert_yellow_lever");
        leverYellow.SetActive(true);
        // With its Animator removed and the lamp hidden, the yellow lamp changes afterwards only
        // through SetActive, like the others.
        Destroy(lampYellow.GetComponent<Animator>());
        lampYellow.SetActive(false);
        leverRed.GetComponent<Button>().interactable = true;
        leverYellow.GetComponent<Button>().interactable = true;
        leverGreen.GetComponent<Button>().interactable = true;
        Destroy(leverSlot);
    }

    public void LowerRedLever()
    {
        SoundManager.Instance.PlayAudioFile("loc01_push_lever");
        lampRed.SetActive(true);
        leverRed.GetComponent<Button>().interactable = false;
        // Lowered red and green sit at -14 degrees and yellow at 0, each 14 below its rest angle
        // in ResetAllLevers; disabling the button means a lever adds its digit once per round.
        leverRed.transform.eulerAngles = new Vector3(0f, 0f, -14);
        CheckSequence(1);
    }

    public void LowerYellowLever()
    {
        SoundManager.Instance.PlayAudioFile("loc01_push_lever");
        lampYellow.SetActive(true);
        leverYellow.GetComponent<Button>().interactable = false;
        leverYellow.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        CheckSequence(2);
    }

    public void LowerGreenLever()
    {
        SoundManager.Instance.PlayAudioFile("loc01_push_lever");
        lampGreen.SetActive(true);
        leverGreen.GetComponent<Button>().interactable = false;
        leverGreen.transform.eulerAngles = new Vector3(0f, 0f, -14);
        CheckSequence(3);
    }

    public void CheckSequence(int number)
    {
        sequence = sequence + number;
        Debug.Log(sequence);
        // Example: yellow then red gives 21, which matches nothing and waits; green then gives
        // 213, which resets. After 123 the levers stay lowered and disabled.
        if(sequence == "123")
        {
            Journal.Instance.ActionQuest("Q113", "mg_lamps", "");
        }
        else if(sequence == "132" || sequence == "213" || sequence == "321" || sequence == "312" || sequence == "231")
        {
            ResetAllLevers();
        }
    }

    public void ResetAllLevers()
    {
        SoundManager.Instance.PlayAudioFile("loc01_levers_return");
        leverRed.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        leverYellow.transform.eulerAngles = new Vector3(0f, 0f, 14);
        leverGreen.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        leverRed.GetComponent<Button>().interactable = true;
        leverYellow.GetComponent<Button>().interactable = true;
        leverGreen.GetComponent<Button>().interactable = true;
        // Clearing the string and re-enabling all three buttons starts a fresh round.
        sequence = "";
        lampRed.SetActive(false);
        lampYellow.SetActive(false);
        lampGreen.SetActive(false);
    }
}
