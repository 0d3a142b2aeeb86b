/*
 * A ring-stacking minigame on three sticks. Rings are dragged by mouse onto a stick, or released
 * from the gamepad near one, and the stick places a ring only if the ring it would cover has a
 * larger number. Each placement rebuilds that stick's sequence and calls Check, which wins once
 * the third stick holds rings 1 to 5 from top to bottom. Winning or skipping marks Q507 and
 * minigame 2 as done and closes the minigame at once, with no delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc05MG02 : MonoBehaviour
{
    public static Loc05MG02 Instance;

    /// <summary>
    /// Half-width, in world units, of the square around each stick inside which a gamepad release
    /// counts as a drop on that stick.
    /// </summary>
    private int checkStick = 200;

    public Button closeButton;

    public Loc05MG02Stick stick1;
    public Loc05MG02Stick stick2;
    public Loc05MG02Stick stick3;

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
        SoundManager.Instance.ChangeBackgroundMusic("loc05_mg02_ambient");
        SoundManager.Instance.PlayAudioFile("loc05_mg02_click_on");

        closeButton.onClick.AddListener(delegate { DestroyMG(); });
    }

    public void CheckGamepadDrop(GameObject circle)
    {
        // Sticks are tested in order, so if their boxes overlap, the first matching stick takes
        // the ring.
        if (circle.transform.position.x < stick1.transform.position.x + checkStick && circle.transform.position.x > stick1.transform.position.x - checkStick && circle.transform.position.y < stick1.transform.position.y + checkStick && circle.transform.position.y > stick1.transform.position.y - checkStick)
        {
            // PlaceWithGameObject keeps the size rule that OnDrop enforces for the mouse.
            stick1.PlaceWithGameObject(circle);
        }
        else if (circle.transform.position.x < stick2.transform.position.x + checkStick && circle.transform.position.x > stick2.transform.position.x - checkStick && circle.transform.position.y < stick2.transform.position.y + checkStick && circle.transform.position.y > stick2.transform.position.y - checkStick)
        {
            stick2.PlaceWithGameObject(circle);
        }
        else if (circle.transform.position.x < stick3.transform.position.x + checkStick && circle.transform.position.x > stick3.transform.position.x - checkStick && circle.transform.position.y < stick3.transform.position.y + checkStick && circle.transform.position.y > stick3.transform.position.y - checkStick)
        {
            stick3.PlaceWithGameObject(circle);
        }
    }

    public void Check()
    {
        // sequence lists numbers from the top ring (child 0) downward, so "12345" means ring 1 on
        // top and ring 5 at the bottom of the third stick.
        if (stick3.sequence == "12345")
        {
            Win();
        }
    }

    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg02_win");
        GameManager.Instance.UpdateMGDoneCount();
        SkipMG.Instance.HideSkip(true);

        Loc05Toy.Instance.DeleteMG();
        Loc05MGManager.Instance.SetMGDoneStatus(2);

        Journal.Instance.SetQuestInvStatus("Q507");
        Journal.Instance.AddNewQuestByID("Q507");

        // The minigame closes right after the completion calls, without the two-second wait used
        // by Loc05MG01 and Loc05MG03.
        DestroyMG();
    }

    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc05_mg02_win");
        GameManager.Instance.UpdateMGSkipCount();

        Loc05Toy.Instance.DeleteMG();
        Loc05MGManager.Instance.SetMGDoneStatus(2);

        Journal.Instance.SetQuestInvStatus("Q507");
        Journal.Instance.AddNewQuestByID("Q507");

        DestroyMG();
    }

    public void DestroyMG()
    {
        Loc05MGManager.Instance.DestroyActiveMG();
    }
}
