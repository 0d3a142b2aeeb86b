/*
 * Keeps one dark-mode flag alive across scene loads. It loads the flag from the profile at start,
 * and on request toggles it, saves it and applies it to the camera filter.
 */
using UnityEngine;

public class AppleHelpManager : MonoBehaviour
{
    public static AppleHelpManager Instance;

    public bool darkMode;
	
	void Awake()
	{
        if (Instance == null)
        {
            Instance = this;
        }
		else 
		{
			Destroy(gameObject);
			// The return skips DontDestroyOnLoad, so the duplicate copy is not kept alive.
			return;
		}
		
		DontDestroyOnLoad(gameObject);
	}
    // Use this for initialization
    void Start()
    {
        darkMode = ProfileManager.Instance.GetDarkMode();
        Debug.Log("Dark Mode : " + darkMode);
    }

    private void EnableTouchMouseSimulation(bool value)
    {
        Input.simulateMouseWithTouches = value;
    }

    public void EnableDarkMode()
    {
        darkMode = !darkMode;
        ProfileManager.Instance.SetDarkMode(darkMode);
        GameObject.FindGameObjectWithTag("FXManager").GetComponent<FXManager>().EnableCameraDarkModeFilter(darkMode);
    }

}
