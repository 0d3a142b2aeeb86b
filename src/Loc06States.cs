/*
 * Serializable progress record for the sixth location: camera area index, six minigame flags and
 * quest flags Q601 to Q617 with a second stage for Q609. All default to false or 0.
 */
using UnityEngine;

[System.Serializable]
public class Loc06States {
    public int CameraArea;

    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    public bool Q601Done;
    public bool Q602Done;
    public bool Q603Done;
    public bool Q604Done;
    public bool Q605Done;
    public bool Q606Done;
    public bool Q607Done;
    public bool Q608Done;
    public bool Q609Done;
    public bool Q609_2Done;
    public bool Q610Done;
    public bool Q611Done;
    public bool Q612Done;
    public bool Q613Done;
    public bool Q614Done;
    public bool Q615Done;
    public bool Q616Done;
    public bool Q617Done;

}
