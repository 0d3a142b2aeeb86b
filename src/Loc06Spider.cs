/*
 * Restores the spider corner of location 6. Once Q608 is done, the flowers appear, the spiders'
 * hide animation plays and quest Q612 is added to the journal.
 */
using UnityEngine;

public class Loc06Spider : MonoBehaviour
{
    public static Loc06Spider Instance;

    Animator anim;

    public GameObject flowers;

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
        anim = GetComponent<Animator>();

        if (ProfileManager.Instance.loc06States.Q608Done == true)
        {
            // This runs on every load where Q608 is done, so handling a repeated addition is up to
            // the journal.
            Journal.Instance.AddNewQuestByID("Q612");
            ShowFlowers(true);
            HideSpiders();
        }
    }

    public void HideSpiders()
    {
        anim.SetTrigger("HideSpiders");
    }

    public void ShowFlowers(bool value)
    {
        flowers.SetActive(value);
    }

}
