/*
 * Drives the location-one camera, which eases toward one of three area targets; area D is normally
 * entered by toggling an overlay object instead of moving the camera. Start restores the saved
 * area from the profile, and Update then glides toward the target every frame. ChangeLocation is
 * the shared path for buttons, swipes and GoToArea: it switches target, music, area block and hint
 * area, and saves the index. Routes between areas that are not next to each other pass through B
 * and finish from a delayed coroutine.
 */
using UnityEngine;

public class Loc01SmoothCamera2D : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static Loc01SmoothCamera2D Instance;

    Camera mainCamera;
    Transform cameraTransform;
    Vector3 point;
    Vector3 delta;
    Vector3 destination;
    /// <summary>
    /// SmoothDamp takes roughly this many seconds to close the gap. velocity holds SmoothDamp's
    /// running speed and has to persist from frame to frame.
    /// </summary>
    float dampTime = 0.5f;
    private Vector3 velocity = Vector3.zero;

    public Transform target;
    /// <summary>
    /// Name of the area being viewed; the navigation checks compare it to area names. While the D
    /// overlay is shown it differs from target.name.
    /// </summary>
    public string currentArea;

    public Transform target_AreaA;
    public Transform target_AreaB;
    public Transform target_AreaC;
    public Transform target_AreaD;

    public GameObject AreaDGO;

    Animator anim;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            return;
        }

        Destroy(gameObject);
    }

    void Start()
    {
        anim = GetComponent<Animator>();

        mainCamera = GetComponent<Camera>(); // main camera
        cameraTransform = gameObject.transform;

        // Must run before the next line, because target is only assigned here or in the Inspector;
        // with a saved area of 0 the Inspector value is kept.
        FindLastTarget();

        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
    }

    void FindLastTarget()
    {
        // A saved value of 0 means no area is stored: only area A music starts, and the camera
        // stays where the scene placed it.
        if (ProfileManager.Instance.loc01States.CameraArea != 0)
        {
            switch (ProfileManager.Instance.loc01States.CameraArea)
            {
                case 1:
                    SoundManager.Instance.ChangeBackgroundMusic("loc01_area_A_ambient");
                    target = target_AreaA;
                    break;
                case 2:
                    SoundManager.Instance.ChangeBackgroundMusic("loc01_area_B_ambient");
                    target = target_AreaB;
                    break;
                case 3:
                    SoundManager.Instance.ChangeBackgroundMusic("loc01_area_C_ambient");
                    // Entering area C also asks the Caterpillar to check its win state, as
                    // switchCB and FindAreaByY do.
                    Caterpillar.Instance.CheckWin();
                    target = target_AreaC;
                    break;
                case 4:
                    SoundManager.Instance.ChangeBackgroundMusic("loc01_area_D_ambient");
                    target = target_AreaD;
                    break;
            }

            AreaBlocks.Instance.ActivateBlock(target.name);
            // Jumps straight onto the restored target, keeping the camera's own z, so the scene
            // does not open with a long glide.
            transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
        else
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_A_ambient");
    }



    void Update()
    {
        if (target)
        {
            Movement();
        }
    }

    void Movement()
    {
        // The target is projected to viewport space only to get its depth. The screen-centre world
        // point at that depth is then found, and delta is the target's offset from the centre.
        point = mainCamera.WorldToViewportPoint(target.position);
        delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
        destination = transform.position + delta;
        cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
    }

    public void ChangeLocation(int index)
    {

        DragHandler.CheckCurrentCursor();

        // The cursor check and the vignette run on every call, even when the index matches the
        // current area.
        anim.SetTrigger("Vignette");

        if (index == 1)
        {
            // The transition sound plays only on a real change of area, but music, area block,
            // hint area and saved index are still set again.
            if (target != target_AreaA)
            {
                SoundManager.Instance.PlayAudioFile("next_location");
            }
            target = target_AreaA;
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_A_ambient");
        }
        else if (index == 2)
        {
            if (target != target_AreaB)
            {
                SoundManager.Instance.PlayAudioFile("next_location");
            }
            target = target_AreaB;
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_B_ambient");
        }
        else if (index == 3)
        {
            if (target != target_AreaC)
            {
                SoundManager.Instance.PlayAudioFile("next_location");
            }
            target = target_AreaC;
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_C_ambient");
        }
        // An index other than 1 to 3 leaves target unchanged, yet that index is still saved below.
        AreaBlocks.Instance.ActivateBlock(target.name);
        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
        ProfileManager.Instance.loc01States.CameraArea = index;
    }

    public void switchAD()
    {

        DragHandler.CheckCurrentCursor();

        SoundManager.Instance.PlayAudioFile("next_location");

        // Toggles the D overlay without touching target: only the overlay's visibility,
        // currentArea, the hint area and the music change.
        if (AreaDGO.activeSelf)
        {
            currentArea = target_AreaA.name;
            HintManager.Instance.currentArea = currentArea;
            AreaDGO.SetActive(false);
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_A_ambient");
        }
        else
        {
            currentArea = target_AreaD.name;
            HintManager.Instance.currentArea = currentArea;
            AreaDGO.SetActive(true);
            SoundManager.Instance.ChangeBackgroundMusic("loc01_area_D_ambient");
        }
        // Uses target.name, which still names the area the camera is on, not area D.
        AreaBlocks.Instance.ActivateBlock(target.name);
    }

    public void switchCB()
    {
        DragHandler.CheckCurrentCursor();

        // Moving between B and C needs Q108Done: from any area but C it goes to C, and from C it
        // goes back to B.
        if (ProfileManager.Instance.loc01States.Q108Done)
        {
            if (target != target_AreaC)
            {
                Caterpillar.Instance.CheckWin();
                ChangeLocation(3);
            }
            else
                ChangeLocation(2);
        }

    }

    public void GoToArea(string areaName)
    {
        // Hiding the D overlay first resets currentArea to area A's name, so the routing below
        // starts from A.
        if (currentArea == target_AreaD.name && areaName != "AreaD")
        {
            switchAD();
        }

        switch (areaName)
        {
            case "AreaA":
                // A and C are not next to each other, so the camera goes to B now and reaches A
                // one second later through ToAreaByTime.
                if (currentArea == target_AreaC.name)
                {
                    ChangeLocation(2);
                    StartCoroutine(ToAreaByTime(1));
                }
                else
                    ChangeLocation(1);
                break;
            case "AreaB":
                ChangeLocation(2);
                break;
            case "AreaC":
                // Example: from D, the switchAD call above has already set currentArea to A, so
                // this takes the B-then-C route.
                if (currentArea == target_AreaA.name || currentArea == target_AreaD.name)
                {
                    ChangeLocation(2);
                    StartCoroutine(ToAreaByTime(3));
                }
                else ChangeLocation(3);
                break;
            case "AreaD":
                // From C the overlay is shown once the camera has travelled B then A.
                if (currentArea == target_AreaC.name)
                {
                    ChangeLocation(2);
                    StartCoroutine(ToAreaByTime(1, true));
                }
                else
                {
                    // From A or B this moves to A and toggles the overlay. If the overlay is
                    // already showing, the toggle hides it again.
                    ChangeLocation(1);
                    switchAD();
                }
                break;
        }
    }

    private System.Collections.IEnumerator ToAreaByTime(int number, bool thenAreaD = false)
    {
        // Waits one second after the first leg before the second ChangeLocation, so the camera
        // glides through B on the way.
        yield return new WaitForSeconds(1);
        ChangeLocation(number);
        if (thenAreaD)
        {
            switchAD();
        }
    }

    /// <summary>
    /// Direction names map to neighbouring areas through FindAreaByX/FindAreaByY; 999 means there
    /// is no neighbour that way, and the swipe is ignored.
    /// </summary>
    public void Swipe(string direction)
    {
        switch (direction)
        {
            case "left":
                var indexL = FindAreaByX(false);
                if (indexL != 999)
                {
                    ChangeLocation(indexL);
                }
                break;
            case "right":
                var indexR = FindAreaByX();
                if (indexR != 999)
                {
                    ChangeLocation(indexR);
                }
                break;
            case "up":
                var indexU = FindAreaByY();
                if (indexU != 999)
                {
                    ChangeLocation(indexU);
                }
                break;
            case "down":
                var indexD = FindAreaByY(false);
                if (indexD != 999)
                {
                    ChangeLocation(indexD);
                }
                break;
        }
    }

    /// <summary>
    /// Right from A to B needs Q101_2Done; left from B always returns to A. Other areas have no
    /// sideways neighbour.
    /// </summary>
    private int FindAreaByX(bool right = true)
    {
        int index = 999;
        if (right)
        {
            if (currentArea == target_AreaA.gameObject.name && ProfileManager.Instance.loc01States.Q101_2Done == true)
                return 2;
        }
        else
        {
            if (currentArea == target_AreaB.gameObject.name)
                return 1;
        }
        return index;
    }

    /// <summary>
    /// Up from C leads to B. Down from B leads to C only once Q108Done is set, and this lookup
    /// itself calls CheckWin before ChangeLocation runs.
    /// </summary>
    private int FindAreaByY(bool up = true)
    {
        int index = 999;
        if (up)
        {
            if (currentArea == target_AreaC.gameObject.name)
                return 2;
        }
        else
        {
            if (currentArea == target_AreaB.gameObject.name)
            {
                if (ProfileManager.Instance.loc01States.Q108Done)
                {
                    Caterpillar.Instance.CheckWin();
                    return 3;
                }
            }
        }
        return index;
    }
}
