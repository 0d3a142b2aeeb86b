/*
 * Restores the covers area of location 7, where bones and a tube must both be added before a
 * ladder to location 3 appears. AddBones and AddTube save their flags and show their pieces. Start
 * replays them and then checks both local bools. Q707 separately plays the Show animation on
 * tosts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc07Covers : MonoBehaviour
{
    public static Loc07Covers Instance;

    public GameObject ladder;
    public GameObject tosts;
    public GameObject stairs;
    public GameObject tubes;

    public bool bonesAdded;
    public bool tubeAdded;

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
        if(ProfileManager.Instance.loc07States.Q707Done == true)
        {
            ShowTosts(true);
        }

        if (ProfileManager.Instance.loc07States.coversBones == true)
        {
            AddBones();
        }

        if (ProfileManager.Instance.loc07States.coversTube == true)
        {
            AddTube();
        }

        // Reads the local bools just set by the restores above.
        if (tubeAdded == true && bonesAdded == true)
        {
            ShowLadder();
        }
    }

    /// <summary>
    /// The argument is not read; every call fires the Show trigger.
    /// </summary>
    public void ShowTosts(bool value)
    {
        tosts.GetComponent<Animator>().SetTrigger("Show");
    }

    public void AddBones()
    {
        ProfileManager.Instance.loc07States.coversBones = true;
        stairs.SetActive(true);
        bonesAdded = true;
    }

    public void AddTube()
    {
        ProfileManager.Instance.loc07States.coversTube = true;
        tubeAdded = true;
        tubes.SetActive(true);
    }

    /// <summary>
    /// Every call adds one more click handler and one more CursorTransitionChanger to the ladder.
    /// </summary>
    public void ShowLadder()
    {
        ladder.GetComponent<Animator>().SetTrigger("Show");

        ladder.GetComponent<Button>().onClick.AddListener(() => {
            Loc07Camera.Instance.ChangeLocation(3);
        });

        ladder.AddComponent<CursorTransitionChanger>();
    }

}
