/*
 * Moves a cursor sprite with the gamepad sticks and, each frame, finds the collider under it to
 * choose the cursor sprite and to press that object on JoystickButton0. A press sends a UI submit
 * event and then hands the object to the CollectableItem, slot and mini-game handlers, passing
 * along the name of any inventory item the cursor carries. SwitchToItem and
 * HideCursorInventoryItem set and clear that carried item. While an item is carried, itemTaken
 * freezes the cursor sprite and blocks mini-game presses. Update runs movement, then hit
 * detection, then the held-stick menu stepping that GamepadUIControls forwards to the active
 * panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GamepadCursor : MonoBehaviour
{
    [SerializeField] public float speed = 20;
    [SerializeField] public float speedSlow = 5;

	/// <summary>
	/// The first instance becomes Instance, and any later copy destroys its own object in Awake.
	/// GamepadManager and GamepadUIControlManager reach the cursor only through this field.
	/// </summary>
	public static GamepadCursor Instance;
    /// <summary>
    /// Holds the name of the last object logged, so the hit log is written once per new object
    /// rather than every frame.
    /// </summary>
    private string hitObjectName = "";

	public bool gamepadLocked = false;

	private Animator anim;
    private Vector3 movement_vector;

	//xbox buttons
	public string psRX = "RJHorizontal (PS4)";
	public string psRY = "RJVertical (PS4)";
	public string psLX = "LJHorizontal (PS4)";
	public string psLY = "LJVertical (PS4)";
	public string ps4X = "X (PS4)";

	public string xboxRX = "RJHorizontal (Xbox)";
	public string xboxRY = "RJVertical (Xbox)";
	public string xboxLX = "LJHorizontal (Xbox)";
	public string xboxLY = "LJVertical (Xbox)";
	public string xboxA = "A (Xbox)";

	public float inputXboxRX, inputXboxRY, inputXboxLX, inputXboxLY;

	public bool visible = true;

	public bool clickAllowed = true;

    public bool freeMoving = true;

    /// <summary>
    /// Start replaces these inspector values with the camera's half-height and half-width in world
    /// units. For example, an orthographic size of 5 and a 16:9 aspect give 5 and about 8.89.
    /// </summary>
    public float maxHeight = 1920;
    public float maxWidth = 1080;

    private Vector2 clampedWorldPos;
    /// <summary>
    /// True while an inventory item rides on the cursor. It is set by SwitchToItem and cleared by
    /// HideCursorInventoryItem.
    /// </summary>
    public bool itemTaken = false;

    private SpriteRenderer cursorImage;

    public Sprite mainCursor;
    public Sprite transitionCursor;
    public Sprite gearCursor;
    public Sprite searchCursor;
    
    private void Awake()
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
        anim = GetComponent<Animator>();
        cursorImage = GetComponent<SpriteRenderer>();
        maxHeight = Camera.main.orthographicSize;
        maxWidth = maxHeight * Camera.main.aspect;
    }

    public void HideGamepadCursor(bool value, bool lockStatus)
    {
		// Passing true for value hides the cursor and blocks presses. lockStatus is stored
		// separately, so a caller can hide the cursor without locking the gamepad.
		visible = !value;
		gamepadLocked = lockStatus;

		clickAllowed = !value;
    }
	private void FixedUpdate()
	{

	}
    void Update()
    {
        // Moving first means the raycast and the press test both use this frame's position.
        MoveCursor();
        DetectRaycastHit();
        CheckMoveButtons();
    }

    public void SetCursorTarget(Transform target)
    {
    }

    public string cursorInventoryItemName;
    public SpriteRenderer cursorInventoryItem;

    private void DetectRaycastHit()
    {
        // A 2D raycast with a zero direction returns whatever collider overlaps the cursor point,
        // or a hit with a null collider when there is none.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.zero);

        if (hit.collider != null)
        {
            if (hit.collider.gameObject.name != hitObjectName)
            {
                hitObjectName = hit.collider.gameObject.name;
                Debug.Log("Something gets hit. Name: " + hit.collider.gameObject.name);
            }

            PointerEventData pointer = new PointerEventData(EventSystem.current);

            //cursor
            if (!itemTaken)
            {
                // The first matching changer component wins, in the order gear, transition,
                // search. While an item is carried, the sprite is left unchanged.
                if (hit.collider.gameObject.GetComponent<CursorGearChanger>())
                {
                    cursorImage.sprite = gearCursor;
                }
                else if (hit.collider.gameObject.GetComponent<CursorTransitionChanger>())
                {
                    cursorImage.sprite = transitionCursor;
                }
                else if (hit.collider.gameObject.GetComponent<CursorSearchCharger>())
                {
                    cursorImage.sprite = searchCursor;
                }
                else
                {
                    cursorImage.sprite = mainCursor;
                }
            }
            if (clickAllowed && Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                Debug.Log("PRESS ON:" + hit.collider.gameObject.name);
                // The submit event reaches UI handlers on the object. CheckCustomEvents then
                // covers components that react only through their own methods.
                ExecuteEvents.Execute(hit.collider.gameObject, pointer, ExecuteEvents.submitHandler);

                CheckCustomEvents(hit.collider.gameObject);
            }
        }
        else if (!itemTaken)
        {
            // Leaving every collider resets the sprite, again only when nothing is carried.
            cursorImage.sprite = mainCursor;
        }
    }

    /// <summary>
    /// Every check runs, so an object carrying several of these components receives each action
    /// from a single press.
    /// </summary>
    private void CheckCustomEvents(GameObject hitObject)
    {
        if (hitObject.GetComponent<CollectableItem>() != null)
        {
            hitObject.GetComponent<CollectableItem>().TryTakeItem();
        }
        CheckSlotEvents(hitObject);
        CheckMGEvents(hitObject);
    }

	private void CheckSlotEvents(GameObject hitObject)
	{
		if (hitObject.GetComponent<Slot>() != null)
		{
            // Slots receive the carried item name, which is the empty string after
            // HideCursorInventoryItem.
            hitObject.GetComponent<Slot>().OnDrop(cursorInventoryItemName);
		}
        if (hitObject.GetComponent<SlotQ311>() != null)
        {
            hitObject.GetComponent<SlotQ311>().OnDropByGamepad(cursorInventoryItemName);
        }
        if(hitObject.GetComponent<Loc05LiftSlot>() != null)
        {
			hitObject.GetComponent<Loc05LiftSlot>().OnDropByGamepad(cursorInventoryItemName);
        }
	}

    private void CheckMGEvents(GameObject hitObject)
    {
        // Mini-game presses are ignored while an inventory item is carried.
        if (!itemTaken)
        {
            //for level01 mg03
            if (hitObject.GetComponent<L1MG3Button>() != null)
            {
                hitObject.GetComponent<L1MG3Button>().RotateObject();
            }

            //for level02 mg02
            if (Loc02MG02.Instance != null)
            {
                // In the grab mini-games, a press first drops any piece already held and then
                // grabs the piece under the cursor. Pressing another piece therefore swaps the
                // held piece, and pressing empty space only drops it. This Release is the only one
                // that is given the pressed object.
                if (Loc02MG02Bucket.grab == true)
                {
                    Loc02MG02Bucket.Release(hitObject);
                }
                if (hitObject.GetComponent<Loc02MG02Bucket>() != null)
                {
                    hitObject.GetComponent<Loc02MG02Bucket>().Grab();
                }
            }

            if (Loc03MG02.Instance != null)
            {
                if (Loc03MG02Part.grab == true)
                {
                    Loc03MG02Part.Release();
                }
                if (hitObject.GetComponent<Loc03MG02Part>() != null)
                {
                    hitObject.GetComponent<Loc03MG02Part>().Grab();
                }
            }

            /*
             * Level 04 Mini Games
             */
            //Loc04MG01
            if (Loc04MG01.Instance != null)
            {
                if (hitObject.GetComponent<Loc04MG01Button>() != null)
                {
                    hitObject.GetComponent<Loc04MG01Button>().Press();
                }
            }
            
            //Loc04MG04
            if(Loc04MG04.Instance != null)
            {
				if (hitObject.GetComponent<Loc04MG04Button>() != null)
				{
					hitObject.GetComponent<Loc04MG04Button>().Click();
				}
            }

            /*
             * Level 05 Mini Games
             */
            if (Loc05MG01.Instance != null)
            {
                if (Loc05MG01Part.grab == true)
                {
                    Loc05MG01Part.Release();
                }
                if (hitObject.GetComponent<Loc05MG01Part>() != null)
                {
                    hitObject.GetComponent<Loc05MG01Part>().Grab();
                }
            }

            if (Loc05MG02.Instance != null)
            {
                if (Loc05MG02Circle.grab == true)
                {
                    Loc05MG02Circle.Release();
                }
                if (hitObject.GetComponent<Loc05MG02Circle>() != null)
                {
                    hitObject.GetComponent<Loc05MG02Circle>().Grab();
                }
            }
        }
    }

    private void MoveCursor()
    {
        // Nothing moves while GamepadManager reports no controller.
        if (GamepadManager.Instance.gamepadExist)
        {
            // If both sticks move in the same frame, movement_vector keeps the right stick's vector
            // for its slow step, and the left stick's step reads its own axes.
            if (Input.GetAxis(xboxLX) != 0 || Input.GetAxis(xboxLY) != 0)
            {
                movement_vector = new Vector2(Input.GetAxis(xboxLX), Input.GetAxis(xboxLY));
            }

            if (Input.GetAxis(xboxRX) != 0 || Input.GetAxis(xboxRY) != 0)
            {
                movement_vector = new Vector2(Input.GetAxis(xboxRX), Input.GetAxis(xboxRY));
            }

            if (Input.GetAxis(xboxLX) != 0 || Input.GetAxis(xboxLY) != 0)
            {
                // At full tilt the left stick moves by speed per frame, and the right stick moves
                // by speedSlow. Neither step is scaled by frame time; for example, a left X of 0.5
                // with speed 20 moves 10 units in one frame.
                transform.Translate(new Vector3(Input.GetAxis(xboxLX), Input.GetAxis(xboxLY), 0) * speed, Space.Self);
            }

            if (Input.GetAxis(xboxRX) != 0 || Input.GetAxis(xboxRY) != 0)
            {
                transform.Translate(movement_vector * speedSlow, Space.Self);
            }
        }
    }

    /// <summary>
    /// Seconds since the last menu step. A new step can fire only once this reaches 0.2.
    /// </summary>
    public float fillTime;
    /// <summary>
    /// MOVE BUTTONS CHECK
    /// </summary>
    private void CheckMoveButtons()
    {
        // After 0.2 seconds, a stick held fully to one side fires one step and resets the wait, so
        // a held stick steps about five times a second. Only axis values of exactly 1 or -1 count,
        // and horizontal is checked before vertical, so a diagonal fires only the horizontal step.
        if(fillTime < .2f)
        {
            fillTime += Time.deltaTime;
        }
        else
        {
            //up-down
            if (GamepadUIControls.Instance != null)
            {
                // Positive X calls MoveLeft(false), which in GamepadUIControlManager picks the
                // next language or raises a slider. Positive Y calls MoveUp(true).
                if (Input.GetAxis(xboxLX) == 1)
                {
                    fillTime = 0;
                    GamepadUIControls.Instance.MoveLeft(false);
                }
                else if (Input.GetAxis(xboxLX) == -1)
                {

                    fillTime = 0;
                    GamepadUIControls.Instance.MoveLeft(true);
                }
                else if (Input.GetAxis(xboxLY) == 1)
                {
                    fillTime = 0;
                    GamepadUIControls.Instance.MoveUp(true);
                }
                else if (Input.GetAxis(xboxLY) == -1)
                {

                    fillTime = 0;
                    GamepadUIControls.Instance.MoveUp(false);
                }
            }
        }
    }

    public void ShowInventoryItem(bool value, bool right)
    {
        // When value is true, an inventory window is selected in the given direction. When value
        // is false, nothing happens unless a window is selected; then the window is deselected,
        // the collected item index is reset and the carried item is dropped.
        if (InventoryListManager.Instance != null)
        {
            if (value)
            {
                InventoryListManager.Instance.SelectWindow(right);
            }
            else
            {
                Debug.Log(InventoryWindow.selected);
                if (InventoryWindow.selected)
                {
                    InventoryListManager.Instance.DeselectWindows();
                    InventoryListManager.Instance.ResetCollectedItemIndex();
                    HideCursorInventoryItem();
                }
            }
        }
    }

	public void SwitchToItem(string itemName, Sprite itemImage)
	{
		Debug.Log("Show inventory item in cursor. Item: " + itemName);

		// Setting itemTaken here freezes the cursor sprite and blocks mini-game presses until
		// HideCursorInventoryItem clears it.
		itemTaken = true;
        cursorInventoryItem.gameObject.SetActive(true);

		cursorInventoryItemName = itemName;
		cursorInventoryItem.sprite = itemImage;
	}

	public void HideCursorInventoryItem()
    {
        Debug.Log("Hide Inventory Item");

        cursorInventoryItem.gameObject.SetActive(false);
        // Slots receive this empty name on a press while nothing is carried.
        cursorInventoryItemName = "";

        itemTaken = false;
    }
    
}
