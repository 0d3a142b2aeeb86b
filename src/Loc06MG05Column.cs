/*
 * Cycles through a list of digit objects, deactivating the current one and activating its
 * neighbour, with wrap-around at both ends. The current object's name is the digit that
 * GetCurrentNumber reports to the lock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG05Column : MonoBehaviour
{
    public List<GameObject> numbers = new List<GameObject>();
    private GameObject current;

    private void Start()
    {
        // Only sets the pointer and changes no visibility, so which objects start active is left
        // as set in the scene.
        current = numbers[0];
    }

    public void Next()
    {
        Debug.Log("Next number");
        int currentIndex = numbers.IndexOf(current);
        numbers[currentIndex].SetActive(false);

        // With 10 digits, Next from index 9 wraps to 0, and Previous from 0 wraps to 9.
        if (currentIndex != numbers.Count - 1)
        {
            currentIndex += 1;
            current = numbers[currentIndex];
            numbers[currentIndex].SetActive(true);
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
        int currentIndex = numbers.IndexOf(current);
        numbers[currentIndex].SetActive(false);

        if (currentIndex != 0)
        {
            currentIndex -= 1;
            current = numbers[currentIndex];
            numbers[currentIndex].SetActive(true);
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
