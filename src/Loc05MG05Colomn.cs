/*
 * Cycles through a list of number objects, showing one at a time. Next and Previous hide the
 * current object, activate its neighbour and wrap at either end. GetCurrentNumber returns the name
 * of the shown object, and Loc05MG05 uses it as this column's digit.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loc05MG05Colomn : MonoBehaviour
{
    public List<GameObject> numbers = new List<GameObject>();

    private GameObject current;
    // Start is called before the first frame update
    void Start()
    {
        // Start changes no active flags, so display and value agree only if numbers[0] is the
        // single active object when the scene starts.
        current = numbers[0];
    }

    public void Next()
    {
        SoundManager.Instance.PlayAudioFile("loc05_mg05_click");

        Debug.Log("Next number");
        // check what is now
        int currentNumberIndex = numbers.IndexOf(current);

        // hide current
        numbers[currentNumberIndex].SetActive(false);

        // At the last index, Next wraps to 0: with ten numbers, index 9 goes to 0.
        if (currentNumberIndex != numbers.Count - 1)
        {
            currentNumberIndex++;
            current = numbers[currentNumberIndex];
            numbers[currentNumberIndex].SetActive(true);
        }
       else
       {
            current = numbers[0];
            numbers[0].SetActive(true);
       }
    }

    public void Previous()
    {
        SoundManager.Instance.PlayAudioFile("loc05_mg05_click");

        Debug.Log("Previous number");
        // check what is now
        int currentNumberIndex = numbers.IndexOf(current);

        // hide current
        numbers[currentNumberIndex].SetActive(false);

        // At index 0, Previous wraps to the last index, Count - 1.
        if (currentNumberIndex != 0)
        {
            currentNumberIndex--;
            current = numbers[currentNumberIndex];
            numbers[currentNumberIndex].SetActive(true);
 
        }
        else
        {
            current = numbers[numbers.Count - 1];
            numbers[numbers.Count - 1].SetActive(true);
        }
    }

    public string GetCurrentNumber()
    {
        // The object's name, not its index, is the value, so renaming an object changes the code
        // the column produces.
        return current.name;
    }
}
