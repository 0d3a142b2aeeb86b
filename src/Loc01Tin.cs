/*
 * Keeps the tin closed until OpenTin, which opens it with a sound after a two-second delay. Start
 * takes one of three paths. If Q103 is done, the tin shows open. If Q103 is taken, the nut slots
 * are enabled and the closed tin's cursor and listeners are removed. Otherwise a click on the
 * closed tin may take the quest, and that happens only during the tutorial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loc01Tin : MonoBehaviour {

    public static Loc01Tin Instance;

    public GameObject tinOpen;
    public GameObject tinClosed;
    private bool tinStatus;
    public List<GameObject> nutSlots;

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
        if (ProfileManager.Instance.loc01States.Q103Done)
        {
            tinStatus = true;
        }
        else if (Journal.Instance.GetQuestTakenStatusByID("Q103"))
        {
            ActivateAllNutSlots();
            Destroy(tinClosed.GetComponent<CursorGearChanger>());
            tinClosed.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        else
        {
            tinClosed.GetComponent<Button>().onClick.AddListener(() => { AddQuestToJournal(); });
        }

        tinOpen.SetActive(tinStatus);
        tinClosed.SetActive(!tinStatus);
    }

    public void OpenTin()
    {
        StartCoroutine(WaitThenOpen());
    }

    IEnumerator WaitThenOpen()
    {
        yield return new WaitForSeconds(2f);
        SoundManager.Instance.PlayAudioFile ("loc01_tincan_open");
        tinStatus = true;
        tinOpen.SetActive(tinStatus);
        tinClosed.SetActive(!tinStatus);
    }

    public void ActivateAllNutSlots()
    {
        for (int i = 0; i < nutSlots.Count; i++)
        {
            nutSlots[i].GetComponent<CanvasGroup>().interactable = true;
            nutSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        // Removing the Button stops any further clicks on the closed tin, so AddQuestToJournal
        // cannot run again from it.
        Destroy(tinClosed.GetComponent<Button>());
    }

    public void AddQuestToJournal()
    {
        if (ProfileManager.Instance.loc01States.tutorial)
        {
            // This continues if taking the quest named after the closed tin's GameObject succeeds,
            // or if the journal already has that quest.
            if (Journal.Instance.TakeQuest (tinClosed.gameObject.name) || Journal.Instance.HasQuest (tinClosed.gameObject.name))
            {
                Destroy (tinClosed.GetComponent<CursorGearChanger>());
                ActivateAllNutSlots();
                SoundManager.Instance.PlayAudioFile("loc01_click_to_tincan");
            }
        }
    }
}
