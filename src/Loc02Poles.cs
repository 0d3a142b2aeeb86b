/*
 * Singleton for poles that hold a slot, cloth and pins, moved by two animator triggers. Start
 * replays the save in order. Q216 taken shows the slot; Q216 done renames the slot, shows the
 * cloth and moves the poles down; Q216_2 done hides the slot, moves them lower and shows the pins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Poles : MonoBehaviour
{
	public static Loc02Poles Instance;

    Animator anim;

    public GameObject cloth;
    public GameObject pins;
    public GameObject slot;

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

    // Start is called before the first frame update
    void Start()
    {
        // anim is cached before CheckSave because MoveDown and MoveLower may fire during it.
        anim = GetComponent<Animator>();
        CheckSave();
    }

    void CheckSave()
    {
        if(Journal.Instance.GetQuestTakenStatusByID("Q216")==true)
        {
            ShowSlot(true);
        }

        if(ProfileManager.Instance.loc02States.Q216Done==true)
        {
            RenameSlot();
            ShowCloth(true);
            MoveDown();
        }

        if (ProfileManager.Instance.loc02States.Q216_2Done == true)
        {
            ShowSlot(false);
            MoveLower();
            ShowPins(true);
        }
    }

    public void MoveDown()
    {
        anim.SetTrigger("MoveDown");
    }

    public void MoveLower()
    {
        anim.SetTrigger("MoveLower");
    }

    public void ShowCloth(bool value)
    {
        cloth.SetActive(value);
    }

    public void ShowPins(bool value)
    {
        pins.SetActive(value);
    }

    public void RenameSlot()
    {
        // The new name is a Q216_2 id, the one used once Q216 is done.
        slot.name = "Q216_2_Slot";
    }

    public void ShowSlot(bool value)
    {
        // Showing is gated: the slot appears only if Q215 has been taken and Q216_2 is not done,
        // so a call with true can leave it hidden. Hiding always applies.
        if (value == true)
        {
            if (Journal.Instance.GetQuestTakenStatusByID("Q215") == true && ProfileManager.Instance.loc02States.Q216_2Done == false)
            {
                slot.SetActive(value);
            }
        }
        else
        {
            slot.SetActive(value);
        }
    }
}
