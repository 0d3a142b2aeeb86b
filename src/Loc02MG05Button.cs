/*
 * Reads its values from its GameObject name. "3 Up" gives number 3 and position 1, and any other
 * second word gives 2. The name must contain a space and start with an integer.
 */
using UnityEngine;

public class Loc02MG05Button : MonoBehaviour
{
    public int number;
    public int position;


    private void Start()
    {
        string[] data = name.Split(new string[] { " " }, System.StringSplitOptions.None);

        number = int.Parse(data[0]);
        if (data[1] == "Up") { position = 1; }
        else { position = 2; }

    }
}
