/*
 * Runs a grid puzzle in which clicking a slot reveals the 3-by-3 block around it and then moves a
 * spider along the slot list. The slots are the transform's children, collected in Start in child
 * order, so list index, child order and slot name must agree, because MoveSpider parses the
 * spider's parent name as its index. After each reveal the spider jumps to the first unrevealed
 * slot at or after its own, and reaching the last slot wins through Loc06MG04.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG04Grid : MonoBehaviour
{
    public List<GameObject> slots = new List<GameObject>();

    public static Loc06MG04Grid Instance;

    public GameObject spider;

    /// <summary>
    /// The first instance to wake becomes Instance; any later one destroys its own object.
    /// </summary>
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
        AddSlotsToList();
    }

    private void AddSlotsToList()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            slots.Add(transform.GetChild(i).gameObject);
        }
    }

    public void ShowFlower(int index)
    {
        SoundManager.Instance.PlayAudioFile("loc06_mg04_click");
        // Clears every slot first, so only the block around the newest click stays revealed.
        HideAll();

        // The offsets assume rows of 8. Index 10 shows 1, 2, 3, 9, 10, 11, 17, 18 and 19. Cells
        // past the list's bounds or the row's edge are left out.
        List<int> block = new List<int>();

        block.Add(index - 9);
        block.Add(index - 8);
        block.Add(index - 7);
        block.Add(index - 1);
        block.Add(index);
        block.Add(index + 1);
        block.Add(index + 7);
        block.Add(index + 8);
        block.Add(index + 9);

        for (int i = 0; i < block.Count; i++)
        {
            // Example: for index 8 (column 0), index - 9 is negative, and index - 1 is 7, whose
            // column differs by 7, so both are skipped.
            if (block[i] < slots.Count && block[i] >= 0 && Mathf.Abs(block[i] % 8 - index % 8) <= 1)
            {
                slots[block[i]].GetComponent<Loc06MG04Button>().Show(true);
            }
        }

        MoveSpider();
    }

    private void HideAll()
    {
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].GetComponent<Loc06MG04Button>().Show(false);
        }
    }

    private void MoveSpider()
    {
        // Slot names must be plain integers, or int.Parse throws.
        GameObject newSlot = GetFreeSlot(int.Parse(spider.transform.parent.name));

        if (newSlot != null)
        {
            spider.transform.SetParent(newSlot.transform, false);
            Check();
        }
    }

    private GameObject GetFreeSlot(int spiderIndex)
    {
        // The scan starts at the spider's own slot, so the spider stays put if that slot is
        // unrevealed; null means every slot from there on is revealed.
        for (int i = spiderIndex; i < slots.Count; i++)
        {
            if (slots[i].GetComponent<Loc06MG04Button>().shown == false)
            {
                return slots[i];
            }
        }

        return null;
    }

    private void Check()
    {
        if (spider.transform.parent.name == slots[slots.Count - 1].name)
        {
            Loc06MG04.Instance.WinGame();
        }
    }
}
