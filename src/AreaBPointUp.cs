/*
 * Singleton that adds an AreaChanger to its object at Start when the profile marks Q108Done;
 * AddAreaChanger does the same on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaBPointUp : MonoBehaviour
{
    public static AreaBPointUp Instance;

    void Awake()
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

    void Start()
    {
        if (ProfileManager.Instance.loc01States.Q108Done)
        {
            gameObject.AddComponent<AreaChanger>();
        }
    }

    public void AddAreaChanger()
    {
        gameObject.AddComponent<AreaChanger>();
    }
}
