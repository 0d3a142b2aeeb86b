/*
 * Shows the plug and lamp for Q109. When Q109 is done at load, the sparks are hidden and both plug
 * and lamp appear; otherwise the lamp is hidden. During play, ShowPlug and ShowQ109LampOn make
 * these changes separately, so the lamp lights only when ShowQ109LampOn is called.
 */
using UnityEngine;

public class Loc01Plug : MonoBehaviour
{
    public static Loc01Plug Instance;

    public GameObject plug;
    public GameObject lampOn;

    private bool plugStatus;

    public GameObject sparks;

    void Awake ()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start ()
    {
        if (ProfileManager.Instance.loc01States.Q109Done)
        {
            sparks.gameObject.SetActive (false);
            plugStatus = true;
            lampOn.SetActive(true);
        }
        else
        {
            lampOn.SetActive(false);
        }

        plug.SetActive(plugStatus);
    }

    public void ShowPlug()
    {
        sparks.gameObject.SetActive(false);
        plugStatus = true;
        plug.SetActive(plugStatus);
    }

    public void ShowQ109LampOn()
    {
        lampOn.SetActive(true);
    }

}
