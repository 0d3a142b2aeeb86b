/*
 * Restores the grinder in location 7 and sends the player on to location 4. Weights and shovels
 * are saved separately through AddWeights and ShowShovels. When both local bools are set on load,
 * the lowered handler replaces the raised one. Q713 shows the elastic rope, and Q715 plays the
 * garlic pressor animation and shows toD.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Loc07Grinder : MonoBehaviour
{
    public static Loc07Grinder Instance;

    Animator anim;

    public GameObject body1;
    public GameObject body2;
    public GameObject handler;
    public GameObject handlerDown;
    public GameObject garlicPressor;
    public GameObject ropeElastic;
    public GameObject shovels;
    public GameObject toD;

    public bool shovelAdded;
    public bool weightAdded;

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
        anim = GetComponent<Animator>();

        if(ProfileManager.Instance.loc07States.Q713Done == true)
        {
            ShowRopeElastic(true);
        }

        if (ProfileManager.Instance.loc07States.grinderWeights == true)
        {
            AddWeights();
        }

        if (ProfileManager.Instance.loc07States.grinderShovel == true)
        {
            ShowShovels(true);
        }

        // Checked only in Start, using the bools the restores above just set.
        if(weightAdded == true && shovelAdded == true)
        {
            ShowHandlerDown(true);
        }

        if(ProfileManager.Instance.loc07States.Q715Done == true)
        {
            UseGarlicPressor();
            ShowPointer();
        }
    }

    public void ShowShovels(bool value)
    {
        // Records the shovel as added whatever the argument; the argument only sets visibility.
        ProfileManager.Instance.loc07States.grinderShovel = true;
        shovelAdded = true;
        shovels.SetActive(value);
    }

    public void AddWeights()
    {
        ProfileManager.Instance.loc07States.grinderWeights = true;
        weightAdded = true;
    }

    public void ShowRopeElastic(bool value)
    {
        ropeElastic.SetActive(value);
    }

    public void UseGarlicPressor()
    {
        anim.SetTrigger("UseGarlicPressor");
    }

    public void GoToD()
    {
        // Only starts the two-second wait before the camera change; nothing is shown or hidden in
        // between.
        StartCoroutine(ChangeArea());
    }

    IEnumerator ChangeArea()
    {
        yield return new WaitForSeconds(2);
        Loc07Camera.Instance.ChangeLocation(4);
    }

    public void ShowPointer()
    {
        toD.SetActive(true);
    }

    public void ShowHandlerDown(bool value)
    {
        // The raised and lowered handlers are always set opposite to each other.
        handler.SetActive(!value);
        handlerDown.SetActive(value);
    }

}
