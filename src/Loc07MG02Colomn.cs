/*
 * Works as one wheel of a combination lock. It keeps a pointer to the active digit object, and
 * Next or Previous plays a click, hides that object and shows its neighbour, wrapping at both
 * ends. The active object's name is the digit that GetCurrentNumber returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc07MG02Colomn : MonoBehaviour
{
    public List<GameObject> numbers = new List<GameObject>();
    private GameObject current;

    private void Start()
    {
        current = numbers[0];
    }

    public void Next()
    {
        SoundManager.Instance.PlayAudioFile("loc07_mg02_click");
        Debug.Log("Next number");
        // Needs Start to have run, because current is only set there.
        int currentIndex = numbers.IndexOf(current);
        numbers[currentIndex].SetActive(false);

        // With 10 digits, Next at index 9 returns to 0, and Previous at 0 goes to 9.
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
        SoundManager.Instance.PlayAudioFile("loc07_mg02_click");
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
