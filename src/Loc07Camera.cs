/*
 * Follows one of four area anchors with the camera, and changes the ambient music and area blocks
 * on each move. Start restores the area saved in the profile and records its name for hints.
 * ChangeLocation, GoToArea, SwitchCAndD and Swipe all end in SetTarget. Swipe gates most steps on
 * quest flags. Separate animator triggers drive cinema and zoom-out effects, and the zoom-out also
 * spawns a fade panel at the current target.
 */
using UnityEngine;

public class Loc07Camera : MonoBehaviour 
{
	public static Loc07Camera Instance;

	private Camera mainCamera;
	private Transform cameraTransform;
	private Vector3 point;
	private Vector3 delta;
	private Vector3 destination;

	public Transform target;
	public string currentArea;

	public Transform target_AreaA;
	public Transform target_AreaB;
	public Transform target_AreaC;
	public Transform target_AreaD;

	private float dampTime = 0.5f;
	/// <summary>
	/// SmoothDamp velocity, persisted across frames.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	private Animator anim;

	void Awake () 
	{
		if ( Instance == null ) Instance = this;
		else Destroy(gameObject);
	}

	void Start () 
	{
		anim = GetComponent<Animator>();
		mainCamera = GetComponent<Camera>();
		cameraTransform = gameObject.transform;

		FindLastTarget();

		// target must be non-null at this point, so it must come from the inspector when nothing
		// is saved.
		currentArea = target.name;
		HintManager.Instance.currentArea = currentArea;
	}

	private void FindLastTarget() 
	{
		// 0 means no saved area, and only area A's music starts. A nonzero value outside 1–4 keeps
		// the current target but still snaps the camera to it.
		if (ProfileManager.Instance.loc07States.CameraArea != 0) {
			switch (ProfileManager.Instance.loc07States.CameraArea) {
			case 1:
				SoundManager.Instance.ChangeBackgroundMusic("loc07_area_A_ambient");
				target = target_AreaA;
				break;

			case 2:
				SoundManager.Instance.ChangeBackgroundMusic("loc07_area_B_ambient");
				target = target_AreaB;
				break;

			case 3:
				SoundManager.Instance.ChangeBackgroundMusic("loc07_area_C_ambient");
				target = target_AreaC;
				break;

			case 4:
				SoundManager.Instance.ChangeBackgroundMusic("loc07_area_D_ambient");
				target = target_AreaD;
				break;
			}

			AreaBlocks.Instance.ActivateBlock(target.name);
			// Snaps instantly on restore and keeps the camera's z depth.
			transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
		else {
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_A_ambient");
		}
	}

	private void Update() 
	{
		if (target) Movement();
	}

	private void Movement() 
	{
		point = mainCamera.WorldToViewportPoint(target.position);
		// Measures how far the target sits from the screen centre at the target's depth. Adding
		// this to the camera position centres the target.
		delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		destination = transform.position + delta;
		cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
	}

	/// <summary>
	/// Toggles between C and D by currentArea's name. From A or B it does nothing.
	/// </summary>
	public void SwitchCAndD() 
	{
		if (currentArea == target_AreaC.name) {
			target = target_AreaD;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_D_ambient");
			SetTarget(4);
		}
		else if (currentArea == target_AreaD.name) {
			target = target_AreaC;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_C_ambient");
			SetTarget(3);					
		}
	}

	public void ChangeLocation(int index) 
	{
		if (index == 1) {
			target = target_AreaA;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_A_ambient");
			SetTarget(index);
		}
		else if (index == 2) {
			target = target_AreaB;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_B_ambient");
			SetTarget(index);
		}
		else if (index == 3) {
			target = target_AreaC;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_C_ambient");
			SetTarget(index);
		}
		else if (index == 4) {
			target = target_AreaD;
			SoundManager.Instance.ChangeBackgroundMusic("loc07_area_D_ambient");
			SetTarget(index);
		}

        // This runs for any index, so an index outside 1–4 is still written to the profile even
        // though the target is unchanged.
        ProfileManager.Instance.loc07States.CameraArea = index;
	}

	private void SetTarget(int index)
	{
		DragHandler.CheckCurrentCursor();
		anim.SetTrigger("Vignette");
		SoundManager.Instance.PlayAudioFile("next_location");
		currentArea = target.name;
		HintManager.Instance.currentArea = currentArea;
		AreaBlocks.Instance.ActivateBlock(target.name);
		// Saving the index lets FindLastTarget restore this area on the next Start.
		ProfileManager.Instance.loc07States.CameraArea = index;
	}

	public void GoToArea (string areaName) 
	{
		switch (areaName) {
		case "AreaA":
			ChangeLocation(1);
			break;

		case "AreaB":
			ChangeLocation(2);
			break;

		case "AreaC":
			ChangeLocation(3);
			break;

		case "AreaD":
			ChangeLocation(4);
			break;
		}
	}

	public void ShowCinemaFX() 
	{
		// Unlike the cinema effect in the other location cameras, this one leaves the cursor
		// visible.
		anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        anim.SetTrigger("ShowCinema");
	}

	public void ZoomOut() 
	{
		anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		anim.SetTrigger("ZoomOut");
		// The fade panel is placed at the current target's position, so target must be set.
		CreateFIEffect();
	}

	/// <summary>
	/// Sends the Q720 quest action twice, once for each of two items.
	/// </summary>
	public void Finish() 
	{
		Loc07QuestImplementation.Instance.ActionQuest("Q720", "ci_7_sugar");
		Loc07QuestImplementation.Instance.ActionQuest("Q720", "ci_7_cup2");
	}

	private void CreateFIEffect() 
	{
		// Loads a panel prefab from Resources and parents it to the Canvas-tagged object, keeping
		// its world position.
		GameObject go = Instantiate (Resources.Load ("FX/FadingOutPanel")) as GameObject;
		go.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);
		go.transform.position = target.position;
	}

	public void Swipe(string direction)
	{
		if (direction == "left") {
			int i = FindAreaByX(false);
			if (i != 999) ChangeLocation(i);
		} else if (direction == "right") {
			int i = FindAreaByX(true);
			if (i != 999) ChangeLocation(i);
		}
	}

	/// <summary>
	/// A right swipe goes B→A, C→B once Q711_2Done is set, and D→C once Q718Done is set. A left
	/// swipe goes A→B once Q705Done is set, B→C once Q708Done is set, and C→D once Q718Done is set.
	/// Anything else returns the 999 sentinel.
	/// </summary>
	private int FindAreaByX(bool right) 
	{
		int i = 999;

		if (right) {
			if (currentArea == target_AreaB.gameObject.name) {
				return 1;
			} else if (currentArea == target_AreaC.gameObject.name) {
				if (ProfileManager.Instance.loc07States.Q711_2Done)
					return 2;
			} else if (currentArea == target_AreaD.gameObject.name) {
				if (ProfileManager.Instance.loc07States.Q718Done)
					return 3; // C
			}
		} else {
			if (currentArea == target_AreaA.gameObject.name) {
				if (ProfileManager.Instance.loc07States.Q705Done)
					return 2;
			} else if (currentArea == target_AreaB.gameObject.name) {
				if (ProfileManager.Instance.loc07States.Q708Done)
					return 3;
			} else if (currentArea == target_AreaC.gameObject.name) {
				if (ProfileManager.Instance.loc07States.Q718Done)
					return 4; // D
			}
		}

		return i;
	}
}
