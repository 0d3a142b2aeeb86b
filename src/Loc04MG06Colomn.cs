/*
 * One column of the lock: a ring of GameObjects of which one is current, stepped forward or back
 * with wrap-around, and whose name is the digit reported to Loc04MG06.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loc04MG06Colomn : MonoBehaviour
{
    public List<GameObject> numbers = new List<GameObject>();
    private GameObject current;

    void Start()
    {
        // Start changes no visibility, so the first entry becomes current with whatever active
        // state the scene gives it.
        current = numbers[0];
    }

    public void Next()
    {
        Debug.Log("Next number");
        int index = numbers.IndexOf(current);
        numbers[index].SetActive(false);
        // At the last entry it wraps to the first; with 10 entries, index 9 goes to 0.
        if (index != numbers.Count - 1)
        {
            index++;
            current = numbers[index];
            numbers[index].SetActive(true);
        }
        else
        {
            current = numbers[0];
            numbers[0].SetActive(true);
        }
    }

    public void Previous()
    {
        Debug.Log("Previous number");
        int index = numbers.IndexOf(current);
        numbers[index].SetActive(false);
        // At index 0, Previous wraps to the last entry, index Count - 1.
        if (index != 0)
        {
            index--;
            current = numbers[index];
            numbers[index].SetActive(true);
        }
        else
        {
            current = numbers[numbers.Count - 1];
            numbers[numbers.Count - 1].SetActive(true);
        }
    }

    public string GetCurrentNumber()
    {
        return current.name;
    }
}
