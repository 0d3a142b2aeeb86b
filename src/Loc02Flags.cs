/*
 * Singleton that reveals the flags by hiding their hidden placeholder and activating the visible
 * object. Start is empty, so this file restores nothing from the save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Flags : MonoBehaviour
{
	public static Loc02Flags Instance;

	public GameObject flags;
    public GameObject flagsHidden;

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
        
    }

    public void ShowFlags()
    {
        flagsHidden.SetActive(false);
        flags.SetActive(true);
    }
}
