/*
 * Handles the bag and the box in location 6, which can only be moved after Q613 is done. Each move
 * reports its quest to the journal and plays its animation. Check then needs both Q614 and Q615
 * recorded in the profile before it hides the cursors, unlocks the achievement, switches the
 * camera to location 1 and hands on to Loc06Mouse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Loc06Stuff : MonoBehaviour
{
    public static Loc06Stuff Instance;

    Animator anim;

    public bool boxMoved;
    public bool bagMoved;


    public Button bag;
    public Button box;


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

        // Saved moves are shown again without reporting their quests a second time.
        if(ProfileManager.Instance.loc06States.Q614Done == true)
        {
            bagMoved = true;
            anim.SetTrigger("MoveBag");
        }

        if (ProfileManager.Instance.loc06States.Q615Done == true)
        {
            boxMoved = true;
            anim.SetTrigger("MoveBox");
        }

        bag.onClick.AddListener(MoveBag);
        box.onClick.AddListener(MoveBox);
    }

    public void MoveBag()
    {
        // Without Q613 done, a click on the bag does nothing.
        if (ProfileManager.Instance.loc06States.Q613Done == true)
        {
            Journal.Instance.ActionQuest("Q614", "mg_6_bag", "");
            bagMoved = true;
            anim.SetTrigger("MoveBag");
        }
    }

    public void MoveBox()
    {
        if (ProfileManager.Instance.loc06States.Q613Done == true)
        {
            Journal.Instance.ActionQuest("Q615", "mg_6_box", "");
            boxMoved = true;
            anim.SetTrigger("MoveBox");
        }
    }

    public void Check()
    {
        // Reads the saved flags rather than bagMoved and boxMoved, so a move only counts once
        // Q614Done and Q615Done are true in the profile.
        if(ProfileManager.Instance.loc06States.Q614Done == true
            && ProfileManager.Instance.loc06States.Q615Done == true)
        {
            CursorManager.Instance.HideCursor(true);
            GamepadCursor.Instance.HideGamepadCursor(true, true);

            // UNLOCK ACHIEVEMENT - 19
            AchievementManager.Instance.UnlockAchievement("ACH_19");

            Loc06Camera.Instance.ChangeLocation(1);
            Loc06Mouse.Instance.Check();
        }
    }

}
