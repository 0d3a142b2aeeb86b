/*
 * Serializable progress record for the fourth location: camera area index, six minigame flags,
 * quest flags Q401 to Q420 with the extra stages Q402_2, Q403_2 and Q415_2, and flags for single
 * objects. No field has an initializer, so a fresh record has every flag false and CameraArea 0.
 */
using UnityEngine;

[System.Serializable]
public class Loc04States {
    public int CameraArea;

    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    public bool Q401Done;
    public bool Q402Done;
    public bool Q402_2Done;
    public bool Q403Done;
    public bool Q403_2Done;
    public bool Q404Done;
    public bool Q405Done;
    public bool Q406Done;
    public bool Q407Done;
    public bool Q408Done;
    public bool Q409Done;
    public bool Q410Done;
    public bool Q411Done;
    public bool Q412Done;
    public bool Q413Done;
    public bool Q414Done;
    public bool Q415Done;
    public bool Q415_2Done;
    public bool Q416Done;
    public bool Q417Done;
    public bool Q418Done;
    public bool Q419Done;
    public bool Q420Done;

    public bool bug;
    public bool firestation;
    public bool firstAid;
    public bool jalousie;
    public bool navigation;
    public bool cover;
    public bool lever;
    public bool ex;
    public bool hook;

}
