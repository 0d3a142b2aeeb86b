/*
 * Runs a jigsaw in which each dropped piece is tested against the slot carrying the same
 * GameObject name. A piece snaps only within 10 units of that slot on both axes. Each snap counts
 * toward a total of 17, which triggers fireworks and the win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loc03MG02 : MonoBehaviour
{
    public static Loc03MG02 Instance;
    public List<Loc03MG02Slot> slots = new List<Loc03MG02Slot>();
    int moveCounter;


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
        SoundManager.Instance.ChangeBackgroundMusic("loc03_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc03_mg02_click_on");
        
    }

    public void IncreaseMoveCounter()
    {
        moveCounter += 1;
        Debug.Log("INCREASE: " + moveCounter);
        CheckMoves();
    }

    public void CheckPlace(GameObject puzzle)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (puzzle.name == slots[i].name)
            {
               
                Vector3 slotPosition = slots[i].transform.position;
                // Bounds are strict: for a slot at x 100, only x between 90 and 110, exclusive,
                // passes.
                if (puzzle.transform.position.x < slotPosition.x +10f && puzzle.transform.position.x > slotPosition.x-10f)
                {
                    if (puzzle.transform.position.y < slotPosition.y + 10f && puzzle.transform.position.y > slotPosition.y -10f)
                    {
                        SoundManager.Instance.PlayAudioFile("loc03_mg02_place");
                        // Counting comes first, so the seventeenth piece triggers WinGame inside
                        // this call and the rest of its snap runs afterwards.
                        IncreaseMoveCounter();
                        puzzle.transform.SetParent(slots[i].transform);
                        puzzle.GetComponent<Animator>().SetTrigger("Done");
                        puzzle.transform.localPosition = new Vector3(0f, 0f, 0f);
                        // Removing the drag component stops the piece from following the cursor or
                        // being dragged again.
                        Destroy(puzzle.GetComponent<Loc03MG02Part>());
                        
                        
                    }
                }
            }
        }
    }



    void CheckMoves()
    {
        // Runs only after a placement and uses equality, so winning fires once at exactly 17 placements.
        if (moveCounter == 17)
        {
            GameObject fireworks = Instantiate(Resources.Load("FX/PuzzleFireworks")) as GameObject;
            fireworks.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
            // Uses this object's world position as the fireworks' local position under the tagged
            // Canvas.
            fireworks.transform.localPosition = transform.position;
            WinGame();
        }
    }

    public void DestroyMG()
    {
        Loc03MGManager.Instance.DestroyActiveMG();
    }

    /// <summary>
    /// Skip below repeats these steps, with only the skip counter in place of the done counter.
    /// </summary>
    public void WinGame()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        Journal.Instance.AddNewQuestByID("Q301");
        SoundManager.Instance.PlayAudioFile("loc03_mg02_win");
        Loc03Cabin.Instance.Hide();
        Loc03MGManager.Instance.SetMGDoneStatus(2);
        StartCoroutine(Wait());
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGSkipCount();
        Journal.Instance.AddNewQuestByID("Q301");
        SoundManager.Instance.PlayAudioFile("loc03_mg02_win");
        Loc03Cabin.Instance.Hide();
        Loc03MGManager.Instance.SetMGDoneStatus(2);
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        Loc03MGManager.Instance.DestroyActiveMG();
    }
}
