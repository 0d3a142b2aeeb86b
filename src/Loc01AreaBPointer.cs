/*
 * Shows and removes a hint pointer, remembering the removal in the profile under the object's name
 * plus "pointer"; an object named X saves Xpointer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01AreaBPointer : MonoBehaviour
{
    public static Loc01AreaBPointer Instance;

    public GameObject pointer;
    bool pointerDestroyed = false;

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
        // If that key exists from an earlier session, the pointer is removed at Start.
        if (ProfileManager.Instance.HasKey(gameObject.name + "pointer"))
        {
            DestroyPointer();
        }
    }

    public void ShowPointer()
    {
        if (pointerDestroyed == false)
        {
            pointer.SetActive(true);
        }
	}

	public void DestroyPointer()
	{
        if (pointerDestroyed == false)
        {
            ProfileManager.Instance.SaveString(gameObject.name + "pointer", "destroyed");
            pointerDestroyed = true;
            Destroy(pointer);
        }
    }
}
