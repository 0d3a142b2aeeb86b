/*
 * Treats every child as a lamp and shows only the first at start. Each ActivateNextLamp call
 * freezes the current lamp, removing its Animator and setting it fully white, then reveals the
 * next one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc02MG04Lamps : MonoBehaviour
{
   public List<GameObject> lamps = new List<GameObject>();
   private int currentLampIndex;

    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            lamps.Add(transform.GetChild(i).gameObject);
        }

        for (int i = 1; i < lamps.Count; i++)
        {
            lamps[i].SetActive(false);
        }

        currentLampIndex = 0;
        
    }

    public void ActivateNextLamp()
    {
        Destroy(lamps[currentLampIndex].GetComponent<Animator>());
        lamps[currentLampIndex].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        // Keeps the index at the last lamp, so a call made there re-colours and reactivates that
        // lamp instead of running past the list.
        if (currentLampIndex < lamps.Count-1) { currentLampIndex++; }
        lamps[currentLampIndex].SetActive(true);
    }
}
