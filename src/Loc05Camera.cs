/*
 * Follows one of four area anchors with the camera, or a separate robot target. It changes the
 * ambient music and area blocks on each move. Areas C and D are paired with the lift, so a move
 * between the A/B pair and the C/D pair calls MoveLift. GoToArea does this before ChangeLocation,
 * and restoring a saved C or D does it at Start. Swipe walks neighbours horizontally and
 * vertically, with some steps gated on quest flags. Update eases the camera toward whatever target
 * is set.
 */
using UnityEngine;

public class Loc05Camera : MonoBehaviour 
{

	public static Loc05Camera Instance;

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

	public Transform target_Robot_Girl;

	private float dampTime = 0.5f;
	/// <summary>
	/// Velocity state owned by SmoothDamp between frames.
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

		// Requires target to be non-null here, which means it must come from the inspector when
		// nothing is saved.
		currentArea = target.name;
		HintManager.Instance.currentArea = currentArea;
	}

	private void FindLastTarget() 
	{
		// 0 means nothing saved, so only area A's music starts. A nonzero value outside 1–4 keeps
		// the current target but still snaps the camera to it.
		if (ProfileManager.Instance.loc05States.CameraArea != 0) {
			switch (ProfileManager.Instance.loc05States.CameraArea) {
			case 1:
				SoundManager.Instance.ChangeBackgroundMusic("loc05_area_A_ambient");
				target = target_AreaA;
				break;

			case 2:
				SoundManager.Instance.ChangeBackgroundMusic("loc05_area_B_ambient");
				target = target_AreaB;
				break;

			case 3:
				SoundManager.Instance.ChangeBackgroundMusic("loc05_area_C_ambient");
				target = target_AreaC;
				// Restoring into C or D also raises the lift, so the scene matches the saved area.
				Loc05Lift.Instance.MoveLift(true);
				break;

			case 4:
				SoundManager.Instance.ChangeBackgroundMusic("loc05_area_D_ambient");
				target = target_AreaD;
				Loc05Lift.Instance.MoveLift(true);
				break;
			}

			AreaBlocks.Instance.ActivateBlock(target.name);
			// Snaps instantly on restore and keeps the camera's z depth.
			transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
		else {
			SoundManager.Instance.ChangeBackgroundMusic("loc05_area_A_ambient");
		}
	}

	private void Update() 
	{
		if (target) Movement();
	}

	private void Movement() 
	{
		point = mainCamera.WorldToViewportPoint(target.position);
		// Projects the screen centre to the target's depth. The difference is how far the target
		// sits off-centre, and adding it to the camera position centres the target.
		delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		destination = transform.position + delta;
		cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
	}

	public void ChangeLocation(int index) 
	{
		// Indices outside 1–4 are ignored. Unlike GoToArea, this method never calls MoveLift.
		if (index == 1) {
			target = target_AreaA;
			SoundManager.Instance.ChangeBackgroundMusic("loc05_area_A_ambient");
			SetTarget(index);
		}
		else if (index == 2) {
			target = target_AreaB;
			SoundManager.Instance.ChangeBackgroundMusic("loc05_area_B_ambient");
			SetTarget(index);
		}
		else if (index == 3) {
			target = target_AreaC;
			SoundManager.Instance.ChangeBackgroundMusic("loc05_area_C_ambient");
			SetTarget(index);
		}
		else if (index == 4) {
			target = target_AreaD;
			SoundManager.Instance.ChangeBackgroundMusic("loc05_area_D_ambient");
			SetTarget(index);
		}
	}

	/// <summary>
	/// Loads a panel prefab from Resources and parents it to the HUD-tagged object. Passing true
	/// keeps the panel's world position.
	/// </summary>
	private void CreateFIEffect() {
		GameObject go = Instantiate (Resources.Load ("FX/FadingInPanel")) as GameObject;
		go.transform.SetParent(GameObject.FindGameObjectWithTag("HUD").transform, true);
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
		ProfileManager.Instance.loc05States.CameraArea = index;
	}

	public void ShowCinemaFX() 
	{
		Cursor.visible = false;
		anim.SetTrigger("ShowCinema");
	}

	/// <summary>
	/// Only the follow target changes. currentArea, the saved area and the music stay as they were,
	/// so swipes still start from the previous area.
	/// </summary>
	public void TargetRobotGirl() 
	{
		target = target_Robot_Girl;
	}

	public void GoToArea (string areaName) 
	{
		switch (areaName) {
		case "AreaA":
			// The lift is lowered with MoveLift(false) only when leaving the C/D pair. A move
			// within A and B leaves it alone.
			if (target == target_AreaC || target == target_AreaD)
				Loc05Lift.Instance.MoveLift(false);
			ChangeLocation(1);
			break;

		case "AreaB":
			if (target == target_AreaC || target == target_AreaD)
				Loc05Lift.Instance.MoveLift(false);
			ChangeLocation(2);
			break;

		case "AreaC":
			// The lift is raised only when coming from the A/B pair. A move between C and D leaves
			// it alone.
			if (target == target_AreaA || target == target_AreaB)
				Loc05Lift.Instance.MoveLift(true);
			ChangeLocation(3);
			break;

		case "AreaD":
			if (target == target_AreaA || target == target_AreaB)
				Loc05Lift.Instance.MoveLift(true);
			ChangeLocation(4);
			break;
		}
	}

	/// <summary>
	/// Swipes go straight to ChangeLocation, so a swipe between B and C does not call MoveLift.
	/// </summary>
	public void Swipe(string direction)
	{
		if (direction == "left") {
			int i = FindAreaByX(false);
			if (i != 999) ChangeLocation(i);
		} else if (direction == "right") {
			int i = FindAreaByX(true);
			if (i != 999) ChangeLocation(i);
		} else if (direction == "up") {
			int i = FindAreaByY(true);
			if (i != 999) ChangeLocation(i);
		} else if (direction == "down") {
			int i = FindAreaByY(false);
			if (i != 999) ChangeLocation(i);
		}
	}

	/// <summary>
	/// A right swipe goes B→A and C→D. A left swipe goes D→C, and A→B only once Q501Done is set.
	/// Any other case returns the 999 sentinel.
	/// </summary>
	private int FindAreaByX(bool right) 
	{
		int i = 999;

		if (right) {
			if (currentArea == target_AreaB.gameObject.name) {
				return 1;
			} else if (currentArea == target_AreaC.gameObject.name) {
				return 4;
			}
		} else {
			if (currentArea == target_AreaA.gameObject.name) {
				if (ProfileManager.Instance.loc05States.Q501Done)
					return 2;
			} else if (currentArea == target_AreaD.gameObject.name) {
				return 3;
			}
		}

		return i;
	}

	/// <summary>
	/// An up swipe goes C→B. A down swipe goes B→C only once Q506Done is set.
	/// </summary>
	private int FindAreaByY(bool up) 
	{
		int i = 999;

		if (up) {
			if (currentArea == target_AreaC.gameObject.name) {
				return 2;
			}
		} else {
			if (currentArea == target_AreaB.gameObject.name) {
				if (ProfileManager.Instance.loc05States.Q506Done)
					return 3;
			}
		}

		return i;
	}
}
