/// <summary>
/// Serializable progress record for the second location. It holds the camera area index, six
/// minigame flags, quest completion flags including second stages such as Q201_2, a counter for
/// quest 206 and flags for single items placed or fixed there. All values start at false or 0 until
/// they are loaded or set.
/// </summary>
[System.Serializable]
public class Loc02States
{
    //Camera
    public int CameraArea;

    //Midgames
    public bool mg01Done;
    public bool mg02Done;
    public bool mg03Done;
    public bool mg04Done;
    public bool mg05Done;
    public bool mg06Done;

    //Quests
    public bool Q201Done;
    public bool Q201_2Done;
    public bool Q202Done;
    public bool Q202_2Done;
    public bool Q203Done;
    public bool Q204Done;
    public bool Q204_2Done;
    public bool Q205Done;
    public bool Q206Done;
    public bool Q206bDone;
    public bool Q206cDone;
    public bool Q207Done;
    public bool Q208Done;
    public bool Q209Done;
    public bool Q210Done;
    public bool Q211Done;
    public bool Q212Done;
    public bool Q213Done;
    public bool Q214Done;
    public bool Q215Done;
    public bool Q216Done;
    public bool Q216_2Done;
    public bool Q217Done;
    public bool Q218Done;

    public int Q206Counter;

    public bool greenBulb;
    public bool yellowBulb;
    public bool oilBottle;
    public bool ovenCatalyst;
    public bool ovenClock;
    public bool ovenValve;
    public bool potBottle;
    public bool potSeed;
}
