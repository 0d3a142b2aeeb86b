/*
 * Handles the first location's stick, nail and pointer to area B. With the tutorial flag set,
 * Start strips the stick's quest, slot, cursor and button components and shows the nail and
 * pointer. Clicking the pointer does nothing until ShowNail has run; afterwards it removes the
 * area-B hint and moves the camera to location 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01APointer : MonoBehaviour
{
    public static Loc01APointer Instance;

    public GameObject stick;
    public GameObject pointer;
    public GameObject nail;
    bool pointerClickable = false;
    public GameObject pointerToB;
    bool pointerDestroyed = false;

	Loc01HiddenPanelsManager hpManager;
	Loc01SmoothCamera2D mainCamera;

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
        if(ProfileManager.Instance.loc01States.tutorial == true)
		{
            Destroy(stick.GetComponent<QuestGiver>());
            Destroy(stick.GetComponent<Slot>());
            Destroy(stick.GetComponent<CursorGearChanger>());
            Destroy(stick.GetComponent<Button>());

            ShowNail();
            ShowPointer();
        }

        // Cached here because PressPointer needs it; the click listener is added only afterwards.
        mainCamera = Camera.main.GetComponent<Loc01SmoothCamera2D>();

        pointer.GetComponent<Button>().onClick.AddListener(PressPointer);
    }

    public void ShowNail()
    {
        pointer.AddComponent<AreaChanger>();
        Destroy(pointer.GetComponent<Slot>());
        pointerClickable = true;
        nail.SetActive(true);
    }

    public void ShowPointer()
    {
        pointer.SetActive(true);
    }

    public void PressPointer()
    {
        if (pointerClickable)
        {
            DestroyPointerToB();
            mainCamera.ChangeLocation(2);
        }
    }

    public void ShowPointerToB()
    {
        if (pointerDestroyed == false)
        {
            pointerToB.SetActive(true);
        }
	}

	public void DestroyPointerToB()
	{
        // pointerDestroyed stops ShowPointerToB from showing the hint once it is gone and keeps
        // Destroy from running twice.
        if (pointerDestroyed == false)
        {
            pointerDestroyed = true;
            Destroy(pointerToB);
        }
    }
}
