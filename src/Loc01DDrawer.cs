/*
 * Opens the drawer into its full or empty sprite, depending on whether the save holds the ci_wire
 * 9 key. ChangeDrawer switches it to empty once Q102 is taken.
 */
using UnityEngine;

public class Loc01DDrawer : MonoBehaviour
{

    public GameObject open;
    public GameObject openEmpty;
    public GameObject closed;

    public void Open()
    {
        SoundManager.Instance.PlayAudioFile("loc01_drawer_open");
        closed.SetActive(false);
        // Both open sprites are set explicitly, so a repeated Open leaves exactly one of them
        // showing.
        if (ProfileManager.Instance.HasKey("ci_wire 9"))
        {
            open.SetActive(false);
            openEmpty.SetActive(true);
        }
        else
        {
            open.SetActive(true);
            openEmpty.SetActive(false);
        }
    }

    public void ChangeDrawer()
    {
        if (Journal.Instance.GetQuestTakenStatusByID("Q102"))
        {
            open.SetActive(false);
            openEmpty.SetActive(true);
        }
    }
}
