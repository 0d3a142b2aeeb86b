/*
 * Swaps the broken jalousie for the fixed one, either when Fix is called or at scene start when
 * Q414 is saved as done.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04Jalousie : MonoBehaviour
{
    #region Variables
    public static Loc04Jalousie Instance;

    public GameObject jalousieBroken;
    public GameObject jalousieFixed;
    #endregion

    #region Methods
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
        if (ProfileManager.Instance.loc04States.Q414Done)
        {
            Fix();
        }
    }

    public void Fix()
    {
        jalousieBroken.SetActive(false);
        jalousieFixed.SetActive(true);
    }
    #endregion
}
