using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On-screen keyboard for a new profile's name. Each ProfileBuilderKeyboardButton adds its own
/// name to the typed text. Instance is set only while the keyboard is shown.
/// </summary>
public class ProfileBuilder : MonoBehaviour
{
    public static ProfileBuilder Instance = null;

    public Text profileName;

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    public void CreateText(string text)
    {
        profileName.text += text;
    }

    /// <summary>
    /// The keyboard's OK key: a new profile with the typed name, then the keyboard closes.
    /// </summary>
    public void CreateProfile()
    {
        Debug.Log("Create profile: " + profileName.text);
        ProfileManager.Instance.CreateProfile(profileName.text);
        Close();
    }

    /// <summary>
    /// Hides the keyboard and clears the typed name.
    /// </summary>
    public void Close()
    {
        profileName.text = "";
        gameObject.SetActive(false);
    }
}
