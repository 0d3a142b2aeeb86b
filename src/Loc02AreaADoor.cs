/*
 * Singleton that moves the area A door through three visuals, broken, locked and opened, by
 * toggling GameObjects. On Start it replays saved progress: Q201 done gives the locked door, and
 * Q201_2 done then opens it and activates the toB path.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02AreaADoor : MonoBehaviour
{
	public static Loc02AreaADoor Instance;

    public GameObject broken;
    public GameObject locked;
    public GameObject opened;
    public GameObject toB;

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
        CheckSave();
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.Q201Done == true)
        {
            broken.SetActive(false);
            locked.SetActive(true);
        }

        if (ProfileManager.Instance.loc02States.Q201_2Done == true)
        {
            OpenDoor();
        }
    }

    public void AddLoops()
    {
        broken.SetActive(false);
        locked.SetActive(true);
    }

    public void OpenDoor()
    {
        // OpenDoor does not touch broken; it only hides locked, so it expects the door to be in
        // the locked stage already.
        locked.SetActive(false);
        opened.SetActive(true);
        toB.SetActive(true);
    }
}
