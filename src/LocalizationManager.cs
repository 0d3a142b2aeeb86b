/*
 * Reads every language's texts from one XML resource in Awake and serves them by placement key.
 * Start restores the saved language index. Next and Previous cycle through the languages, then
 * save the choice and refresh the localized objects.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Persistent singleton with the game's texts per language, read from Resources/Data/Localization.
/// The chosen language is saved in SaveManager under "Language".
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance;

    // Hides the language buttons in the options.
    public bool oneLanguage;

    /// <summary>
    /// languages and strings are parallel: entry i of each belongs to the i-th language element in
    /// the file.
    /// </summary>
    private List<string> languages = new List<string>();
    private List<List<LocalizationString>> strings = new List<List<LocalizationString>>();
    /// <summary>
    /// Index into both lists; it must be below languages.Count for GetString and GetLanguageShort.
    /// </summary>
    private int currentLanguage;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        ParseLocalization();
    }

    private void Start()
    {
        currentLanguage = SaveManager.Instance.GetInt("Language");
        Debug.Log("Language: " + GetLanguageShort());
    }

    /// <summary>
    /// Reads &lt;localization&gt;&lt;language short&gt;&lt;string placement value/&gt;. All
    /// attributes are required.
    /// </summary>
    void ParseLocalization()
    {
        var textAsset = (TextAsset)Resources.Load("Data/Localization");
        XmlDocument _xml = new XmlDocument();
        _xml.LoadXml(textAsset.text);

        // Only top-level localization elements are read; the declaration and any other top-level
        // nodes are skipped.
        foreach (XmlNode childNode in _xml.ChildNodes)
        {
            if (childNode.Name == "localization")
            {
                foreach (XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "language" && node.Attributes != null)
                    {
                        languages.Add(node.Attributes["short"].Value);
                        List<LocalizationString> languageStrings = new List<LocalizationString>();

                        foreach (XmlNode nodeInside in node.ChildNodes)
                        {
                            if (nodeInside.Name == "string" && nodeInside.Attributes != null)
                            {
                                var localizationString = new LocalizationString();
                                localizationString.CreateItem(nodeInside.Attributes["placement"].Value, nodeInside.Attributes["value"].Value);
                                languageStrings.Add(localizationString);
                            }
                        }
                        // Added even when a language has no strings, so the two lists stay
                        // aligned.
                        strings.Add(languageStrings);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A placement missing from the current language gives back the placement itself.
    /// </summary>
    public string GetString(string placement)
    {
        // A linear search where the first entry with the placement wins, so a duplicated placement
        // returns its earlier value.
        for (int i = 0; i < strings[currentLanguage].Count; i++)
        {
            if (strings[currentLanguage][i].placement == placement)
            {
                return strings[currentLanguage][i].value;
            }
        }
        Debug.Log("Localization: no string " + placement + " (" + GetLanguageShort() + ")");
        return placement;
    }

    public string GetLanguageShort()
    {
        return languages[currentLanguage];
    }

    public void NextLanguage()
    {
        // Wraps around: with 3 languages, index 2 goes to 0; PreviousLanguage takes 0 back to 2.
        if (currentLanguage < languages.Count - 1)
            currentLanguage++;
        else
            currentLanguage = 0;
        ChangeLanguage();
    }

    public void PreviousLanguage()
    {
        if (currentLanguage > 0)
            currentLanguage--;
        else
            currentLanguage = languages.Count - 1;
        ChangeLanguage();
    }

    // Saves the choice and refreshes every text on screen.
    void ChangeLanguage()
    {
        SaveManager.Instance.SaveInt("Language", currentLanguage);
        Debug.Log("Language: " + GetLanguageShort());

        // Each localized object rereads its text through GetString with the new index.
        LocalizatedObject[] objects = FindObjectsOfType<LocalizatedObject>();
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].UpdateLocalization();
        }
    }
}
