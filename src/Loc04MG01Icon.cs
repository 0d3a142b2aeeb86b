/*
 * Holds an icon's slot number and color; ChangeIconName keeps the name equal to the number so
 * name-based lookups work.
 */
using UnityEngine;

public class Loc04MG01Icon : MonoBehaviour
{
    public int number;
    public string startName="";
    public string color = "";

    private void Start()
    {
        startName = gameObject.name;

    }

    public void ChangeIconName(int value)
    {
        gameObject.name = value.ToString();
        number = value;
    }
}
