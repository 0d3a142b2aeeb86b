/*
 * Places the hook and the extinguisher at the fire station. Each Show method saves its flag in
 * loc04States, activates the object and sets the matching placed field. Start replays both from
 * the profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04FireStation : MonoBehaviour
{
    #region Variables
    public static Loc04FireStation Instance;

    public GameObject hook;
    public GameObject extinguisher;

    public bool hookPlaced;
    public bool exPlaced;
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
        if (ProfileManager.Instance.loc04States.ex)
        {
            ShowEx();
        }
        if (ProfileManager.Instance.loc04States.hook)
        {
            ShowHook();
        }
    }

    public void ShowEx()
    {
        // Writing the flag here lets the same method serve both the first placement and the
        // reload.
        ProfileManager.Instance.loc04States.ex = true;
        extinguisher.SetActive(true);
        exPlaced = true;
    }

    public void ShowHook()
    {
        ProfileManager.Instance.loc04States.hook = true;
        hook.SetActive(true);
        hookPlaced = true;
    }
    #endregion
}
