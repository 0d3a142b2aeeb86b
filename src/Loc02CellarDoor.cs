/*
 * Singleton that guards the cellar door with a lock. Clicks on the door do nothing until opened is
 * true. OpenCellarLock sets it and plays the unlock sound and animation; Start sets it when the
 * save marks Q203 done and destroys the lock outright. Once the door is open, a click swaps the
 * closed visual for the open one, resets the cursor and shows the cellar panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02CellarDoor : MonoBehaviour
{
	public static Loc02CellarDoor Instance;

    public GameObject cellarLock;
    public Button doorOpened;
    public Button doorClosed;
    bool opened = false;
    public Animator lockAnim;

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
        if (ProfileManager.Instance.loc02States.Q203Done == true)
        {
            opened = true;
            Destroy(cellarLock);
        }
    }

    public void OpenCellarLock()
    {
        //Play Open SFX
        SoundManager.Instance.PlayAudioFile("loc02_lock_open");

        lockAnim.SetTrigger("Open");
        opened = true;
    }

    public void ClickOnCellarDoor()
    {
        if (opened == true)
        {
            doorClosed.gameObject.SetActive(false);
            doorOpened.gameObject.SetActive(true);

            CursorManager.Instance.Reset();
            Loc02HiddenPanelsManager.Instance.ShowCellar();
        }
    }
}
