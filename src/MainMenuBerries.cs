/*
 * Singleton that shows random main menu berries. Start shows three at random. Every third berry
 * taken shows three more, picked at random from the inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;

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

    private int berriesToShow;
    private int berriesToShowMax = 3;

    public List<GameObject> berries = new List<GameObject>();

    private void Start()
    {
        berriesToShow = 3;
        ShowBerries();
    }

    public void CheckBerries()
    {
        // Counts one taken berry; at berriesToShowMax the same count is shown again.
        berriesToShow += 1;

        // Tracing it: after Start the count is 0. Takes bring it to 1, then 2, then 3, which
        // equals berriesToShowMax, and ShowBerries brings it back to 0.
        if(berriesToShow == berriesToShowMax)
        {
            ShowBerries();
        }
    }

    public void ShowBerries()
    {
        // A new Random is created on every call, seeded from the clock.
        System.Random rnd = new System.Random();

        // The loop ends only once enough inactive berries are found, so the list must hold at
        // least berriesToShow inactive entries.
        while (berriesToShow > 0)
        {
            int randBerrieIndex = rnd.Next(berries.Count);

            if (berries[randBerrieIndex].activeSelf == false)
            {
                berriesToShow -= 1;
                berries[randBerrieIndex].SetActive(true);
            }
        }
    }
}
