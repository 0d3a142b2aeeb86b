/*
 * Serializable progress record for the fifth location: camera area index, six minigame flags,
 * quest flags Q501 to Q516 with a second stage for Q505, and three object flags. All start at
 * false or 0.
 */
using UnityEngine;

[System.Serializable]
public class Loc05States {
    public int CameraArea;

    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    public bool Q501Done;
    public bool Q502Done;
    public bool Q503Done;
    public bool Q504Done;
    public bool Q505Done;
    public bool Q505_2Done;
    public bool Q506Done;
    public bool Q507Done;
    public bool Q508Done;
    public bool Q509Done;
    public bool Q510Done;
    public bool Q511Done;
    public bool Q512Done;
    public bool Q513Done;
    public bool Q514Done;
    public bool Q515Done;
    public bool Q516Done;

    public bool bug;
    public bool lamps;
    public bool tinyDancer;

}
