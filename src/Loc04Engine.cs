/*
 * Tracks the engine's cover and lever and drives quests Q405 and Q413 when the lever is lowered.
 * AddLever and AddCover save their flag, set their field and show the part. Start restores both
 * parts from the profile and wires the lever button to LowerLever.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04Engine : MonoBehaviour
{
    #region Variables
    public static Loc04Engine Instance;

    Animator anim;
    public GameObject cover;
    public GameObject lever;
    public bool coverActive;
    public bool leverActive;
    public bool firstTimeLower;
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
        anim = GetComponent<Animator>();

        lever.GetComponent<Button>().onClick.AddListener(() =>
        {
            LowerLever();
        });

        if (ProfileManager.Instance.loc04States.lever)
        {
            AddLever();
        }
        if (ProfileManager.Instance.loc04States.cover)
        {
            AddCover();
        }
        if (ProfileManager.Instance.loc04States.Q405Done)
        {
            // A saved Q405 marks the first lowering as spent, so LowerLever does not action Q405
            // again, and the camera shows the A-to-B entrance.
            firstTimeLower = true;
            Loc04Camera.Instance.ShowEntranceAtoB();
        }
    }

    public void AddLever()
    {
        ProfileManager.Instance.loc04States.lever = true;
        leverActive = true;
        lever.SetActive(true);
    }

    public void AddCover()
    {
        ProfileManager.Instance.loc04States.cover = true;
        coverActive = true;
        cover.SetActive(true);
    }

    public void LowerLever()
    {
        anim.SetTrigger("Lower");

        // Q405 is actioned only once: the quest must be taken, the cover attached and no earlier
        // lowering recorded. The animation plays on every press regardless.
        if (Journal.Instance.GetQuestTakenStatusByID("Q405") && coverActive && !firstTimeLower)
        {
            firstTimeLower = true;
            Journal.Instance.ActionQuest("Q405", "mg_sign_engine", "");
        }

        // Q413 is actioned on every press while it is taken and both Q403 steps are saved as done.
        if (Journal.Instance.GetQuestTakenStatusByID("Q413") && ProfileManager.Instance.loc04States.Q403Done && ProfileManager.Instance.loc04States.Q403_2Done)
        {
            Journal.Instance.ActionQuest("Q413", "mg_light_sign", "");
        }
    }
    #endregion
}
