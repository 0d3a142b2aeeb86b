/*
 * Holds an area's name and number as given to the constructor; no member changes them afterwards.
 */
using UnityEngine;

public class AreaInfo
{
    private string name;
    private int number;

    public AreaInfo(string areaName, int areaNumber)
    {
        name = areaName;
        number = areaNumber;
    }

    public string GetAreaName()
    {
        return name;
    }

    public int GetAreaNumber()
    {
        return number;
    }
}
