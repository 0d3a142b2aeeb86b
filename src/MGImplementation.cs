using UnityEngine;

/// <summary>
/// Base of Loc02MGManager: what finishing each location-2 mini-game changes in the scene. Each
/// method does live what the scene objects' Start does on a reload once the matching mgNNDone
/// flag is saved.
/// </summary>
public class MGImplementation : MonoBehaviour
{
    /// <summary>
    /// Ring lock: the house door stays open (Loc02HouseDoor.Start).
    /// </summary>
    public void ExecuteL2MG1()
    {
        Loc02HouseDoor.Instance.OpenDoor();
    }

    /// <summary>
    /// Scales: the buckets leave their place and show up at the pump, unless its hose has already
    /// emptied them (Loc02Buckets.Start, Loc02Pump.Start).
    /// </summary>
    public void ExecuteL2MG2()
    {
        Loc02Buckets.Instance.DestroyGO();
        Loc02Pump.Instance.ShowBuckets(!ProfileManager.Instance.loc02States.Q204_2Done);
    }

    /// <summary>
    /// Hidden objects: the grass loses its pointer and shows the key (Loc02Grass.Start).
    /// </summary>
    public void ExecuteL2MG3()
    {
        Loc02Grass.Instance.ShowMGPointer(false);
        Loc02Grass.Instance.ShowKey(true);
    }

    /// <summary>
    /// Antenna combinations: the antenna is removed (Loc02Antenna.Start).
    /// </summary>
    public void ExecuteL2MG4()
    {
        Loc02Antenna.Instance.DestroyGO();
    }

    /// <summary>
    /// Colours: no scene object restores anything from mg05Done, so nothing changes here.
    /// </summary>
    public void ExecuteL2MG5()
    {
    }
}
