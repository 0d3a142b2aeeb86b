/*
 * Runs a candy-moving puzzle. Each slot carries a Loc07MG01Button whose type names the candy it
 * holds, or "Empty", and clicking a filled slot moves its candy into the empty one. After every
 * click, Check looks at four named slots for a set colour order and wins when all four match.
 * Winning or skipping records completion, updates the candy vase, disables the slots and closes
 * the game after two seconds; the hint button only fires an animator trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG01 : MonoBehaviour
{
    public static Loc07MG01 Instance;

    public Animator anim;
    public Button hintButton;

    [Header("MG 1")]
    public Button closeButton;
    public List<GameObject> candies = new List<GameObject>();

    private void Awake()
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

    private void Start()
    {
        SoundManager.Instance.ChangeBackgroundMusic("loc07_mg01_ambient");
        SoundManager.Instance.PlayAudioFile("loc07_mg01_click_on");
        anim = GetComponent<Animator>();

        closeButton.onClick.AddListener(delegate
        {
            DestroyMG();
        });
        hintButton.onClick.AddListener(delegate
        {
            ShowHint();
        });
    }

    public void ReplaceCandies(string nameOfCandy)
    {
        Debug.Log(nameOfCandy);

        // Clicking the empty slot changes nothing, but Check still runs.
        if(GetCandyByName(nameOfCandy).GetComponent<Loc07MG01Button>().type != "Empty")
        {
            // The candy is the slot's first child, so the slot must hold one or GetChild throws.
            GameObject tempCandy = GetCandyByName(nameOfCandy).transform.GetChild(0).gameObject;

            // The Empty lookups here and below must run before the clicked slot is set to Empty,
            // because Find returns the first match in list order and could then return the clicked
            // slot.
            tempCandy.transform.SetParent(GetCandyByType("Empty").transform, true);
            tempCandy.transform.localPosition = new Vector3(0, 0, 0);

            // The type moves with the candy, so each slot's type follows the candy that is now in
            // it.
            GetCandyByType("Empty").GetComponent<Loc07MG01Button>().type = GetCandyByName(nameOfCandy).GetComponent<Loc07MG01Button>().type;
            GetCandyByName(nameOfCandy).GetComponent<Loc07MG01Button>().type = "Empty";
        }

        Check();
    }

    public void ShowHint()
    {
        anim.SetTrigger("ShowHint");
    }

    private GameObject GetCandyByName(string value)
    {
        // Returns null when no slot has that name, so the names Check uses must exist.
        return candies.Find(x => x.name == value);
    }

    private GameObject GetCandyByType(string value)
    {
        return candies.Find(x => x.GetComponent<Loc07MG01Button>().type == value);
    }

    private void Check()
    {
        if (GetCandyByName("21").GetComponent<Loc07MG01Button>().type == "Pink" && GetCandyByName("23").GetComponent<Loc07MG01Button>().type == "Green" && GetCandyByName("25").GetComponent<Loc07MG01Button>().type == "Blue" && GetCandyByName("27").GetComponent<Loc07MG01Button>().type == "Yellow") 
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        // WinGame and Skip differ only in which count GameManager updates.
        SkipMG.Instance.HideSkip(false);
        SoundManager.Instance.PlayAudioFile("loc07_mg01_win");
        GameManager.Instance.UpdateMGDoneCount();
        BlockButtons();
        Loc07MGManager.Instance.SetMGDoneStatus(1);
        Loc07CandyVase.Instance.DestroyMGLoader();
        Loc07CandyVase.Instance.ShowMGPointer(false);
        Loc07CandyVase.Instance.TakeCandy();
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(false);
        GameManager.Instance.UpdateMGSkipCount();
        BlockButtons();
        SoundManager.Instance.PlayAudioFile("loc07_mg01_win");
        Loc07MGManager.Instance.SetMGDoneStatus(1);
        Loc07CandyVase.Instance.DestroyMGLoader();
        Loc07CandyVase.Instance.ShowMGPointer(false);
        Loc07CandyVase.Instance.TakeCandy();
        StartCoroutine(Wait());

    }

    /// <summary>
    /// Blocks the candy slots, so a click in the two-second wait cannot win again.
    /// </summary>
    private void BlockButtons()
    {
        for (int i = 0; i < candies.Count; i++)
        {
            candies[i].GetComponent<Button>().interactable = false;
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Loc07MGManager.Instance.DestroyActiveMG();
    }

    public void DestroyMG()
    {
        Loc07MGManager.Instance.DestroyActiveMG();
    }
}
