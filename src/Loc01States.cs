/// <summary>
/// Serializable progress record for the first location, read through ProfileManager. It holds the
/// saved camera area index, a nut counter, the tutorial flag that gates HintManager's button,
/// minigame flags, quest completion flags and flags for quest sub-steps. Every bool starts false
/// and every int starts at 0; mg02Status alone starts as an empty string instead of null.
/// </summary>
[System.Serializable]
public class Loc01States
{
    //Camera
    public int CameraArea;
    //Nut Counter for task 102 + 104
    public int NutCounter;

    //Tutorial
    public bool tutorial;

    //Midgames
    public bool mg01Done; // гвоздь в глине
    public bool mg02Done; // кран для ведра
    public string mg02Status = "";
    public bool mg03Done; // батарея
    public bool mg04Done; // дрель в гнезде
    public bool mg05Done; // дыра в крыше
    
    //Quests
    public bool Q100Done;
    public bool Q101Done;
    public bool Q101_2Done;
    public bool Q102Done;
    public bool Q103Done;
    public bool Q104Done;
    public bool Q105Done;
    public bool Q106Done;
    public bool Q107Done;
    public bool Q107bDone;
    public bool Q108Done;
    public bool Q109Done;
    public bool Q110Done;
    public bool Q111Done;
    public bool Q112Done;
    public bool Q113Done;
    public bool Q114Done;
    public bool Q115Done;
    public bool Q116Done;
    public bool Q117Done;

    public bool Q103Taken;

    public bool Q110SoundPlayed;
    public bool Q111SoundPlayed;

    public bool Q102WiresAdded;
    public bool Q102BatteryAdded;
    public bool Q108StairsAdded;
    public bool Q108RopesAdded;
}
