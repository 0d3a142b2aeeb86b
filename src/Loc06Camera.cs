/*
 * Follows one of four area anchors with the camera, or a machine-part target. It changes the
 * ambient music and area blocks on each move, restores the saved area at Start, and runs
 * area-specific reactions such as a mouse check or a flower shake. Area B acts as a hub: GoToArea
 * sends some routes through B first, then uses a coroutine to reach the destination a second
 * later. Swipe walks neighbours by the current area's name, with one step gated on a quest flag.
 */
using UnityEngine;
using System.Collections;

public class Loc06Camera : MonoBehaviour {

	public static Loc06Camera Instance;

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

	public Transform target_Machine_Part;

	private float dampTime = 0.5f;
	/// <summary>
	/// SmoothDamp velocity, carried across frames by reference.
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
		// 0 means nothing saved, and only area A's music starts. Restoring area A also runs
		// Loc06Mouse.Check before the target is set.
		if (ProfileManager.Instance.loc06States.CameraArea != 0) {
			switch (ProfileManager.Instance.loc06States.CameraArea) {
			case 1:
				SoundManager.Instance.ChangeBackgroundMusic("loc06_area_A_ambient");
				Loc06Mouse.Instance.Check();
				target = target_AreaA;
				break;

			case 2:
				SoundManager.Instance.ChangeBackgroundMusic("loc06_area_B_ambient");
				target = target_AreaB;
				break;

			case 3:
				SoundManager.Instance.ChangeBackgroundMusic("loc06_area_C_ambient");
				target = target_AreaC;
				break;

			case 4:
				SoundManager.Instance.ChangeBackgroundMusic("loc06_area_D_ambient");
				target = target_AreaD;
				break;
			}

			AreaBlocks.Instance.ActivateBlock(target.name);
			// Snaps to the restored area instead of easing, and keeps the camera's z.
			transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
		else {
			SoundManager.Instance.ChangeBackgroundMusic("loc06_area_A_ambient");
		}
	}

	private void Update() 
	{
		if (target) Movement();
	}

	private void Movement() 
	{
		point = mainCamera.WorldToViewportPoint(target.position);
		// Projects the screen centre to the target's depth and measures how far the target sits
		// off-centre. The camera moves by that amount to centre the target.
		delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		destination = transform.position + delta;
		cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
	}

	public void ChangeLocation(int index) 
	{
		if (index == 1) {
			target = target_AreaA;
			SoundManager.Instance.ChangeBackgroundMusic("loc06_area_A_ambient");
			SetTarget(index);
		}
		else if (index == 2) {
			target = target_AreaB;
			SoundManager.Instance.ChangeBackgroundMusic("loc06_area_B_ambient");
			SetTarget(index);
		}
		else if (index == 3) {
			target = target_AreaC;
			// Each entry into area C, including one at the end of a routed GoToArea, shakes the
			// flower.
			Loc06Flower.Instance.Shake();
			SoundManager.Instance.ChangeBackgroundMusic("loc06_area_C_ambient");
			SetTarget(index);
		}
		else if (index == 4) {
			target = target_AreaD;
			SoundManager.Instance.ChangeBackgroundMusic("loc06_area_D_ambient");
			SetTarget(index);
		}
	}

	/// <summary>
	/// Only the follow target changes. currentArea, the saved area and the music are left as they
	/// were.
	/// </summary>
	public void ChangeTargetToMachinePart() 
	{
		target = target_Machine_Part;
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
		ProfileManager.Instance.loc06States.CameraArea = index;
	}

	public void ShowWaterFX() 
	{
		anim.SetTrigger("WaterFX");
	}

	public void ShowCinemaFX() 
	{
		Cursor.visible = false;
		// Keeps the animator updating even when it would otherwise be culled, so the cinema
		// trigger plays.
		anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		anim.SetTrigger("ShowCinema");
	}

	public void GoToArea (string areaName) 
	{
		switch (areaName) {
		case "AreaA":
			// Going from C to A passes through B. For example, GoToArea("AreaA") on C calls
			// ChangeLocation(2) now and ChangeLocation(1) one second later.
			if (target == target_AreaC) {
				ChangeLocation(2);
				StartCoroutine(ToAreaByTime(1));
			} else {
				ChangeLocation(1);
			}
			break;

		case "AreaB":
			ChangeLocation(2);
			break;

		case "AreaC":
			// C is reached directly only from B or C itself. From any other area, the camera goes
			// to B first and then to C after the delay.
			if (target != target_AreaB && target != target_AreaC) {
				ChangeLocation(2);
				StartCoroutine(ToAreaByTime(3));
			} else {
				ChangeLocation(3);
			}
			break;

		case "AreaD":
			if (target == target_AreaC) {
				ChangeLocation(2);
				StartCoroutine(ToAreaByTime(4));
			} else {
				ChangeLocation(4);
			}
			break;
		}
	}

	/// <summary>
	/// Waits in scaled game time. The second change is lost if this object is disabled or destroyed
	/// before the wait ends.
	/// </summary>
	private IEnumerator ToAreaByTime(int number)
	{
		yield return new WaitForSeconds(1f);
		ChangeLocation(number);
	}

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
	/// A right swipe goes B→A and D→B. A left swipe goes A→B, and B→D only once Q607Done is set.
	/// Anything else returns the 999 sentinel.
	/// </summary>
	private int FindAreaByX(bool right) {
		int i = 999;

		if (right) {
			if (currentArea == target_AreaB.gameObject.name) {
				return 1;
			} else if (currentArea == target_AreaD.gameObject.name) {
				return 2;
			}
		} else {
			if (currentArea == target_AreaA.gameObject.name) {
				return 2;
			} else if (currentArea == target_AreaB.gameObject.name) {
				if (ProfileManager.Instance.loc06States.Q607Done)
					return 4;
			}
		}

		return i;
	}

	/// <summary>
	/// An up swipe goes C→B, and a down swipe goes B→C. Every other case returns the 999 sentinel.
	/// </summary>
	private int FindAreaByY(bool up) {
		int i = 999;

		if (up) {
			if (currentArea == target_AreaC.gameObject.name) {
				return 2;
			}
		} else {
			if (currentArea == target_AreaB.gameObject.name) {
				return 3;
			}
		}

		return i;
	}
}
