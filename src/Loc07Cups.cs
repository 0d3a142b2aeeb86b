/*
 * Guards minigame 2 in location 7. LoadMG opens it only while mg02Done is false and the pointer
 * object is itself active. Two helpers toggle the pointer and the tube.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07Cups : MonoBehaviour
{
    public static Loc07Cups Instance;

    public GameObject mgPointer;
    public GameObject tube;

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
        
    }

    public void LoadMG()
    {
        if(ProfileManager.Instance.loc07States.mg02Done == false &&
            mgPointer.activeSelf == true)
        {
            Loc07MGManager.Instance.LoadMG(2);
        }
    }

    public void ShowMGPointer(bool value)
    {
        mgPointer.SetActive(value);
    }

    public void ShowTube(bool value)
    {
        tube.SetActive(value);
    }

}
