using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a few menu berries visible and picks a new random set as they are taken.
/// </summary>
public class MainMenuBerries : MonoBehaviour
{
    public static MainMenuBerries Instance = null;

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

    private int berriesIndex;
    private int berriesIndexMax = 3;

    public List<GameObject> berries = new List<GameObject>();

    private void Start()
    {
        // Three berries are shown at start.
        berriesIndex = 3;
        ShowBerries();
    }

    public void CheckBerries()
    {
        // Counts one taken berry; at berriesIndexMax the same count is shown again.
        berriesIndex += 1;

        if(berriesIndex == berriesIndexMax)
        {
            ShowBerries();
        }
    }

    public void ShowBerries()
    {
        System.Random rnd = new System.Random();

        // Only inactive berries count toward the total, so the list must hold at least that many
        // berries.
        while (berriesIndex > 0)
        {
            int randBerrieIndex = rnd.Next(berries.Count);

            if (berries[randBerrieIndex].activeSelf == false)
            {
                berriesIndex -= 1;
                berries[randBerrieIndex].SetActive(true);
            }
        }
    }
}
