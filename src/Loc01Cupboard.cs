/*
 * Opens the cupboard into its empty sprite when the save already holds the ci_key_card key, and
 * into its full sprite otherwise. ChangeCupboard switches an open cupboard to empty once Q116 has
 * been taken.
 */
using UnityEngine;

public class Loc01Cupboard : MonoBehaviour {

    public GameObject open;
    public GameObject openEmpty;
    public GameObject closed;

    public void Open()
    {
        SoundManager.Instance.PlayAudioFile("loc01_locker_open");
        if (ProfileManager.Instance.HasKey("ci_key_card"))
        {
            openEmpty.SetActive(true);
            closed.SetActive(false);
        }
        else
        {
            open.SetActive(true);
            closed.SetActive(false);
        }
    }

    public void ChangeCupboard()
    {
        if (Journal.Instance.GetQuestTakenStatusByID("Q116"))
        {
            open.SetActive(false);
            openEmpty.SetActive(true);
        }
    }

}
