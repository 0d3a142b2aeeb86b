/*
 * Runs a collection mini-game with nine items. Each collectible's click reaches AddCollectible,
 * which animates the item by name in both lists, updates the "n / 9" counter and wins on the
 * ninth. Win and Skip differ only in which GameManager count they raise. Both update quest Q203 in
 * the Journal and mark game 3 done on Loc02MGManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loc02MG03 : MonoBehaviour
{
    public static Loc02MG03 Instance;

    public List<GameObject> objectsUp = new List<GameObject>();
    public List<GameObject> objectsDown = new List<GameObject>();
    [Header("MG 3")]
    public Button closeButton;
    public Text counter;
    int collectiblesCount;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc02_mg03_ambient");
        SoundManager.Instance.PlayAudioFile("loc02_mg03_click_on");

        closeButton.onClick.AddListener(() => { Loc02MGManager.Instance.DestroyActiveMG(); });
    }

    public void AddCollectible(string collectible)
    {
        Show(collectible);
        // Counts calls, not distinct names; Loc02MG03Collectible disables its button on the first
        // click, so each item adds only once.
        collectiblesCount++;
        counter.text = collectiblesCount + " / 9";

        if (collectiblesCount == 9)
        {
            Win();
        }
    }

    public void Show(string collectibleName)
    {
        // Every entry with a matching name is handled, so duplicates all animate.
        for (int i = 0; i < objectsUp.Count; i++)
        {
            if(objectsUp[i].name == collectibleName)
            {
                // The smoke has no parent, so setting localPosition to the object's world position
                // places it there.
                GameObject smoke = Instantiate(Resources.Load("FX/SmokeExplode")) as GameObject;
                smoke.transform.localPosition = objectsUp[i].transform.position;

                SoundManager.Instance.PlayAudioFile("loc02_mg03_expload");

                objectsUp[i].GetComponent<Animator>().SetTrigger("Appear");
            }
        }

        for (int i = 0; i < objectsDown.Count; i++)
        {
            if (objectsDown[i].name == collectibleName)
            {
                objectsDown[i].GetComponent<Animator>().SetTrigger("Grab");
            }
        }
    }

    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();

        SoundManager.Instance.PlayAudioFile("loc02_mg03_win");
        Journal.Instance.SetQuestInvStatus("Q203");
        Loc02MGManager.Instance.SetMGDoneStatus(3);
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();

        SoundManager.Instance.PlayAudioFile("loc02_mg03_win");
        Journal.Instance.SetQuestInvStatus("Q203");
        Loc02MGManager.Instance.SetMGDoneStatus(3);
    }
}
