/*
 * Restores the ice cream machine in location 7 across three stages. Q717 half-closes the cover,
 * Q717_2 shows the minigame 4 loader, and mg04Done hides the loader and opens the cover fully. The
 * loader button calls LoadMG without checking progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc07IceCreamMachine : MonoBehaviour
{
    public static Loc07IceCreamMachine Instance;

    public bool suckerAdded;
    public bool ribbonAdded;

    public GameObject coverClosed;
    public GameObject coverClosedHalf;
    public GameObject coverOpened;
    public GameObject mgLoader;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if(ProfileManager.Instance.loc07States.Q717Done == true)
        {
            RenameSlot();
        }

        if(ProfileManager.Instance.loc07States.Q717_2Done == true)
        {
            ShowMGLoader(true);
        }

        if(ProfileManager.Instance.loc07States.mg04Done == true)
        {
            ShowMGLoader(false);
            OpenCover(true);
        }

        mgLoader.GetComponent<Button>().onClick.AddListener(() => {
            LoadMG();
        });
    }

    /// <summary>
    /// Despite its name, this swaps the fully closed cover for the half-closed one.
    /// </summary>
    public void RenameSlot()
    {
        coverClosed.SetActive(false);
        coverClosedHalf.SetActive(true);
    }

    public void ShowMGLoader(bool value)
    {
        mgLoader.SetActive(value);
    }

    public void LoadMG()
    {
        Loc07MGManager.Instance.LoadMG(4);
    }

    /// <summary>
    /// Both closed variants are set opposite to the argument, so with true only the opened cover
    /// shows.
    /// </summary>
    public void OpenCover(bool value)
    {
        coverOpened.SetActive(value);
        coverClosed.SetActive(!value);
        coverClosedHalf.SetActive(!value);
    }

}
