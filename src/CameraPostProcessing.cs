/*
 * Keeps a single scene-wide instance and, at Start, applies the profile's dark-mode setting to the
 * camera filter.
 */
using UnityEngine;

public class CameraPostProcessing : MonoBehaviour {

	public static CameraPostProcessing Instance;

	void Awake () 
	{
		if ( Instance == null ) Instance = this;
		else Destroy(gameObject);
	}

	void Start () 
	{
		FXManager.Instance.EnableCameraDarkModeFilter(ProfileManager.Instance.GetDarkMode());
	}
}
