/*
 * Serializable progress record for the third location: camera area index, six minigame flags,
 * quest flags Q300 to Q315 and a set of flags for single objects. It has no methods, so every
 * value stays false or 0 until set elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class Loc03States {
    public int CameraArea;

    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    public bool Q300Done;
    public bool Q301Done;
    public bool Q302Done;
    public bool Q303Done;
    public bool Q304Done;
    public bool Q305Done;
    public bool Q306Done;
    public bool Q307Done;
    public bool Q308Done;
    public bool Q309Done;
    public bool Q310Done;
    public bool Q311Done;
    public bool Q312Done;
    public bool Q313Done;
    public bool Q314Done;
    public bool Q315Done;

    public bool greenLamps;
    public bool redLamps;
    public bool rope;
    public bool wheels;
    public bool barometr;
    public bool controlPanel;
    public bool cupboardDoor;
    public bool engine;
    public bool costume;


}
