/*
 * One save slot button: Reset shows it as empty and Show fills it from a profile. Clicking it
 * starts a new game when empty or loads the chosen profile's scene otherwise, and its close button
 * deletes that profile and empties the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadSlot : MonoBehaviour
{
    private bool empty = true;
    private string profile = "";

    public Text header;
    public Text time;
    public Button closeButton;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(Choose);
        closeButton.onClick.AddListener(DeleteSave);
    }

    public void Show(string profileTemp, string loc, string tempHeader, string tempTime)
    {
        empty = false;

        // The sprite is looked up as SaveImages/save_ plus the scene name. If none exists,
        // overrideSprite becomes null and the Image falls back to its base sprite.
        Sprite saveImage = Resources.Load<Sprite>("SaveImages/save_" + loc);
        GetComponent<Image>().overrideSprite = saveImage;
        GetComponent<Image>().color = Color.white;

        Debug.Log(profileTemp);
        Debug.Log("_______________________________");
        profile = profileTemp;
        header.text = tempHeader;
        time.text = tempTime;
        closeButton.gameObject.SetActive(true);
    }

    public void Choose()
    {
        // The panel is toggled first, which closes it before the level loads.
        SaveLoadPanel.Instance.Show();
        if (empty)
        {
            MainMenuManager.Instance.PlayLevel("Loc01");
        }
        else
        {
            Debug.Log(profile);
            Debug.Log(ProfileManager.Instance.GetScene());
            ProfileManager.Instance.ChangeCurrentProfileByName(profile);
            // The profile switch comes before this GetScene call, so the scene passed to PlayLevel
            // is read after the change.
            MainMenuManager.Instance.PlayLevel(ProfileManager.Instance.GetScene());
        }
    }

    /// <summary>
    /// Black colour and "Create new" mark the slot as empty; hiding the close button means an empty
    /// slot offers no delete.
    /// </summary>
    public void Reset()
    {
        GetComponent<Image>().color = Color.black;
        empty = true;
        profile = "";
        header.text = "-";
        time.text = "Create new";
        closeButton.gameObject.SetActive(false);
    }

    public void DeleteSave()
    {
        Debug.Log("Delete Profile");
        ProfileManager.Instance.DeleteProfile(profile);
        Reset();
    }
}
