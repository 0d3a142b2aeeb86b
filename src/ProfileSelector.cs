using UnityEngine;

/// <summary>
/// The profile selector panel. Instance is set only while the panel is shown, so a non-null
/// Instance means the selector is open.
/// </summary>
public class ProfileSelector : MonoBehaviour
{
    public static ProfileSelector Instance = null;

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }
}
