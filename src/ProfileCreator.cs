using UnityEngine;

/// <summary>
/// Main menu profile views: the profile view, the profile selector and the profile builder (the
/// on-screen keyboard for a new profile's name). Each is shown or hidden as a whole.
/// </summary>
public class ProfileCreator : MonoBehaviour
{
    public static ProfileCreator Instance = null;

    public GameObject profileView;
    public GameObject profileSelector;
    public GameObject profileBuilder;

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

    /// <summary>
    /// Opened from the selector to type a new profile's name.
    /// </summary>
    public void ShowProfileBuilder(bool value)
    {
        profileBuilder.SetActive(value);
    }
}
