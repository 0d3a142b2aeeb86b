/*
 * Follows one of four area anchors with the camera, and changes the ambient music and area blocks
 * on each move between them. Start restores the area saved in the profile and records that area's
 * name for hints. ChangeLocation is the single path for area changes. GoToArea maps area names
 * onto it, and Swipe maps gestures onto it, with some swipes gated on quest flags. Update keeps
 * easing the camera toward whatever target is set.
 */
using UnityEngine;

public class Loc04Camera : MonoBehaviour {

	public static Loc04Camera Instance;

	private Camera mainCamera;
	private Transform cameraTransform;
	private Vector3 point;
	/// <summary>
	/// Scratch vectors reused by Movement each frame.
	/// </summary>
	private Vector3 delta;
	private Vector3 destination;

	public Transform target;
	public string currentArea;

	public Transform target_AreaA;
	public Transform target_AreaB;
	public Transform target_AreaC;
	public Transform target_AreaD;

	public GameObject entranceAtoB;

	private float dampTime = 0.5f;
	/// <summary>
	/// Carried between frames by SmoothDamp. It must persist across frames, or the easing restarts
	/// every frame.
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

		// If no area is saved, target must already be assigned in the inspector, because the next
		// line reads target.name.
		FindLastTarget();

		currentArea = target.name;
		HintManager.Instance.currentArea = currentArea;
	}

	private void FindLastTarget() 
	{
		// A saved value of 0 means no area is stored. In that case only area A's music starts, and
		// the camera stays where it is.
		if (ProfileManager.Instance.loc04States.CameraArea != 0) {
			switch (ProfileManager.Instance.loc04States.CameraArea) {
			case 1:
				SoundManager.Instance.ChangeBackgroundMusic("loc04_area_A_ambient");
				target = target_AreaA;
				break;

			case 2:
				SoundManager.Instance.ChangeBackgroundMusic("loc04_area_B_ambient");
				target = target_AreaB;
				break;

			case 3:
				SoundManager.Instance.ChangeBackgroundMusic("loc04_area_C_ambient");
				target = target_AreaC;
				break;

			case 4:
				SoundManager.Instance.ChangeBackgroundMusic("loc04_area_D_ambient");
				target = target_AreaD;
				break;
			}

			// A nonzero value outside 1–4 matches no case. The current target is kept, but the
			// camera still activates its block and snaps to it.
			AreaBlocks.Instance.ActivateBlock(target.name);
			// Snaps straight to the restored area instead of easing, and keeps the camera's own z
			// so its depth is unchanged.
			transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
		else {
			SoundManager.Instance.ChangeBackgroundMusic("loc04_area_A_ambient");
		}
	}

	private void Update() 
	{
		if (target) Movement();
	}

	private void Movement() 
	{
		// point.z is the target's depth in front of the camera. It lets the screen centre be
		// projected back to world space at that same depth.
		point = mainCamera.WorldToViewportPoint(target.position);
		// Offset from the world point at screen centre to the target. For example, a camera at
		// (0,0,-10) and a target at (3,1,0) give delta (3,1,0) and destination (3,1,-10).
		delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		destination = transform.position + delta;
		// With a damp time of 0.5 seconds, the camera eases toward the destination over roughly
		// half a second rather than jumping.
		cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
	}

	public void ShowEntranceAtoB() 
	{
		entranceAtoB.SetActive(true);
	}

	public void ShowCinemaFX() 
	{
		Cursor.visible = false;
		// Keeps the animator running even when the camera's object would otherwise be culled.
		anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		anim.SetTrigger("ShowCinema");
	}

	public void ChangeLocation(int index) 
	{
		// Any index outside 1–4 changes nothing. target must be assigned before SetTarget, because
		// SetTarget reads target.name.
		if (index == 1) {
			target = target_AreaA;
			SoundManager.Instance.ChangeBackgroundMusic("loc04_area_A_ambient");
			SetTarget(index);
		}
		else if (index == 2) {
			target = target_AreaB;
			SoundManager.Instance.ChangeBackgroundMusic("loc04_area_B_ambient");
			SetTarget(index);
		}
		else if (index == 3) {
			target = target_AreaC;
			SoundManager.Instance.ChangeBackgroundMusic("loc04_area_C_ambient");
			SetTarget(index);
		}
		else if (index == 4) {
			target = target_AreaD;
			SoundManager.Instance.ChangeBackgroundMusic("loc04_area_D_ambient");
			SetTarget(index);
		}
	}

	private void SetTarget(int index)
	{
		// Runs the shared area-change steps: cursor check, vignette, transition sound, hint area,
		// area block, and saving the index so the next Start restores it.
		DragHandler.CheckCurrentCursor();
		anim.SetTrigger("Vignette");
		SoundManager.Instance.PlayAudioFile("next_location");
		currentArea = target.name;
		HintManager.Instance.currentArea = currentArea;
		AreaBlocks.Instance.ActivateBlock(target.name);
		ProfileManager.Instance.loc04States.CameraArea = index;
	}

	public void ShowWaterFX() 
	{
		anim.SetTrigger("WaterFX");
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

	public void Swipe(string direction)
	{
		if (direction == "left") {
			int i = FindAreaByX(false);
			// 999 is the sentinel for "no neighbour in that direction", so the swipe does nothing.
			if (i != 999) ChangeLocation(i);
		} else if (direction == "right") {
			int i = FindAreaByX(true);
			if (i != 999) ChangeLocation(i);
		}
	}

	/// <summary>
	/// Works from currentArea's name. A right swipe goes to the next lower index (B→A, C→B, D→C),
	/// and a left swipe goes to the next higher one. A→B needs Q405Done, and C→D needs Q418Done.
	/// </summary>
	private int FindAreaByX(bool right)
	{
		int i = 999;

		if (right) {
			if (currentArea == target_AreaB.gameObject.name) {
				return 1;
			} else if (currentArea == target_AreaC.gameObject.name) {
				return 2;
			} else if (currentArea == target_AreaD.gameObject.name) {
				return 3;
			}
		} else {
			if (currentArea == target_AreaA.gameObject.name) {
				if (ProfileManager.Instance.loc04States.Q405Done)
					return 2;
			} else if (currentArea == target_AreaB.gameObject.name) {
				return 3;
			} else if (currentArea == target_AreaC.gameObject.name) {
				if (ProfileManager.Instance.loc04States.Q418Done)
					return 4;
			}
		}

		return i;
	}
}
