/*
 * Serializable progress record for the seventh location: camera area index, six minigame flags,
 * quest flags Q701 to Q720 with second stages for Q711 and Q717, and flags for single ingredients
 * and parts. Every field starts false or 0, and renaming a field changes the name Unity's
 * serializer stores it under.
 */
using UnityEngine;

[System.Serializable]
public class Loc07States {
    public int CameraArea;

    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    public bool Q701Done;
    public bool Q702Done;
    public bool Q703Done;
    public bool Q704Done;
    public bool Q705Done;
    public bool Q706Done;
    public bool Q707Done;
    public bool Q708Done;
    public bool Q709Done;
    public bool Q710Done;
    public bool Q711Done;
    public bool Q711_2Done;
    public bool Q712Done;
    public bool Q713Done;
    public bool Q714Done;
    public bool Q715Done;
    public bool Q716Done;
    public bool Q717Done;
    public bool Q717_2Done;
    public bool Q718Done;
    public bool Q719Done;
    public bool Q720Done;

    public bool honeyBottle;
    public bool alchohol;
    public bool bootle;
    public bool candle;
    public bool handler;
    public bool sugar;
    public bool water;
    public bool coversBones;
    public bool coversTube;
    public bool grinderShovel;
    public bool grinderWeights;
    public bool spicesHandler;
    public bool spicesGear;
}
