using UnityEngine;

/// <summary>
/// Main menu profile views: the profile view (with the profile builder, the on-screen keyboard for
/// a new profile's name) and the profile selector. Each is shown or hidden as a whole.
/// </summary>
public class ProfileCreator : MonoBehaviour
{
    public static ProfileCreator Instance = null;

    public GameObject profileView;
    public GameObject profileSelector;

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

    /// <summary>
    /// Hidden when a level starts loading.
    /// </summary>
    public void ShowProfileView(bool value)
    {
        profileView.SetActive(value);
    }

    public void ShowProfileSelector(bool value)
    {
        profileSelector.SetActive(value);
    }
}
