/*
 * A jigsaw-style minigame of twelve parts, each of which must be dropped on the slot with the same
 * GameObject name. Parts report placement either through CheckPlace, which accepts a part within
 * 40 units of its slot on both axes, or through a slot's own drop handler. Both paths call
 * DestroyPart, which hides the part and counts down. When the count reaches zero, or on Skip, the
 * sphinx shows its key, quest Q501 and minigame 1 are marked done, and the minigame closes after
 * two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG01 : MonoBehaviour
{
    public static Loc05MG01 Instance;

    /// <summary>
    /// Remaining parts; it reaches zero only after twelve decrements in DestroyPart.
    /// </summary>
    private int counterOfParts = 12;
    [Header("MG 1")]
    public Button closeButton;
    public List<GameObject> parts = new List<GameObject>();
    public List<GameObject> slots = new List<GameObject>();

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
        SoundManager.Instance.ChangeBackgroundMusic("loc05_mg01_ambient");
        SoundManager.Instance.PlayAudioFile("loc05_mg01_click_on");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });
    }

    public void CheckPlace(GameObject puzzle)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (puzzle.name == slots[i].name)
            {
                Vector3 pos = slots[i].transform.position;

                // This is a box test, not a distance test: a part offset (+39, -39) from the slot
                // passes, while one offset by 40 on either axis does not.
                if (puzzle.transform.position.x < pos.x + 40 && puzzle.transform.position.x > pos.x - 40 && puzzle.transform.position.y < pos.y + 40 && puzzle.transform.position.y > pos.y - 40)
                {
                    DestroyPart(puzzle.name);
                    slots[i].GetComponent<Animator>().SetTrigger("Show");
                }
            }
        }
    }

    public void ActivateSlot(string nameOfSlot)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[i].name == nameOfSlot)
            {
                // Moving the matching slot to the end of its siblings makes it draw last under its
                // parent, ahead of the other slots.
                slots[i].transform.SetAsLastSibling();
            }
        }
    }

    public void DestroyPart(string nameOfPart)
    {
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].name == nameOfPart)
            {
                parts[i].SetActive(false);
                counterOfParts--;
            }
        }
        Check();
    }

    void Check()
    {
        if (counterOfParts == 0)
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg01_win");
        GameManager.Instance.UpdateMGDoneCount();
        Loc05Sphinx.Instance.ShowKey();
        Loc05Sphinx.Instance.ShowMGPointer(false);
        Loc05MGManager.Instance.SetMGDoneStatus(1);
        Journal.Instance.SetQuestInvStatus("Q501");
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg01_win");
        GameManager.Instance.UpdateMGSkipCount();
        Loc05Sphinx.Instance.ShowKey();
        Loc05Sphinx.Instance.ShowMGPointer(false);
        Loc05MGManager.Instance.SetMGDoneStatus(1);
        Journal.Instance.SetQuestInvStatus("Q501");
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Loc05MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc05MGManager.Instance.DestroyActiveMG();
    }
}
