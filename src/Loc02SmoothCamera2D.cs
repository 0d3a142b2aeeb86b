/*
 * Drives the location-two camera. It restores the last saved area from the profile, eases toward
 * the current area target every frame, and moves among four areas. ChangeLocation is the single
 * entry point used by GoToArea, the delayed coroutine and Swipe: it sets target, music, area block
 * and hint area, and saves the index. Area D connects only through C, so jumps between D and A or
 * B go to C first and finish two seconds later.
 */
using UnityEngine;

public class Loc02SmoothCamera2D : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static Loc02SmoothCamera2D Instance;

    Camera mainCamera;
    Transform cameraTransform;
    Vector3 point;
    Vector3 delta;
    Vector3 destination;
    /// <summary>
    /// SmoothDamp closes the gap in roughly half a second; velocity carries its running speed
    /// between frames.
    /// </summary>
    float dampTime = 0.5f;
    private Vector3 velocity = Vector3.zero;

    public Transform target;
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

        // Must run before currentArea is read from target; with a saved area of 0 the
        // Inspector-assigned target is used.
        FindLastTarget();

        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
    }

    void FindLastTarget()
    {
        // A saved value of 0 means no area is stored: only area A music starts, and the camera
        // keeps its scene position.
        if (ProfileManager.Instance.loc02States.CameraArea != 0)
        {
            switch (ProfileManager.Instance.loc02States.CameraArea)
            {
                case 1:
                    SoundManager.Instance.ChangeBackgroundMusic("loc02_area_A_ambient");
                    target = target_AreaA;
                    break;
                case 2:
                    SoundManager.Instance.ChangeBackgroundMusic("loc02_area_B_ambient");
                    target = target_AreaB;
                    break;
                case 3:
                    SoundManager.Instance.ChangeBackgroundMusic("loc02_area_C_ambient");
                    target = target_AreaC;
                    break;
                case 4:
                    SoundManager.Instance.ChangeBackgroundMusic("loc02_area_D_ambient");
                    target = target_AreaD;
                    break;
            }

            AreaBlocks.Instance.ActivateBlock(target.name);
            // Jumps onto the restored target at once, keeping the camera's z, instead of gliding
            // there.
            transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
        else
            SoundManager.Instance.ChangeBackgroundMusic("loc02_area_A_ambient");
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
        point = mainCamera.WorldToViewportPoint(target.position);
        // delta is the world offset between the target and the screen centre, measured at the
        // target's viewport depth.
        delta = target.position - mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
        destination = transform.position + delta;
        cameraTransform.localPosition = Vector3.SmoothDamp(cameraTransform.position, destination, ref velocity, dampTime);
    }

    public void ChangeLocation(int index)
    {

        DragHandler.CheckCurrentCursor();

        anim.SetTrigger("Vignette");

        // The transition sound plays on every call, even when the index equals the current area.
        SoundManager.Instance.PlayAudioFile("next_location");

        if (index == 1)
        {
            target = target_AreaA;
            SoundManager.Instance.ChangeBackgroundMusic("loc02_area_A_ambient");
        }
        else if (index == 2)
        {
            target = target_AreaB;
            SoundManager.Instance.ChangeBackgroundMusic("loc02_area_B_ambient");
        }
        else if (index == 3)
        {
            target = target_AreaC;
            SoundManager.Instance.ChangeBackgroundMusic("loc02_area_C_ambient");
        }
        else if (index == 4)
        {
            target = target_AreaD;
            SoundManager.Instance.ChangeBackgroundMusic("loc02_area_D_ambient");
        }
        // An index outside 1 to 4 keeps the previous target but is still saved below.
        AreaBlocks.Instance.ActivateBlock(target.name);
        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
        ProfileManager.Instance.loc02States.CameraArea = index;
    }

    public void ShowWaterFX()
    {
        // Only fires an animator trigger; the target and camera position stay unchanged.
        anim.SetTrigger("WaterFX");
    }

    public void GoToArea(string areaName)
    {
        switch (areaName)
        {
            case "AreaA":
                // From D, the route goes through C first and reaches A after the two-second delay.
                if (currentArea == target_AreaD.name)
                {
                    ChangeLocation(3);
                    StartCoroutine(ToAreaByTime(1));
                }
                else
                    ChangeLocation(1);
                break;
            case "AreaB":
                if (currentArea == target_AreaD.name)
                {
                    ChangeLocation(3);
                    StartCoroutine(ToAreaByTime(2));
                }
                else
                    ChangeLocation(2);
                break;
            case "AreaC":
                ChangeLocation(3);
                break;
            case "AreaD":
                // Example: from A or B, the camera goes to C now and to D two seconds later.
                if (currentArea == target_AreaA.name || currentArea == target_AreaB.name)
                {
                    ChangeLocation(3);
                    StartCoroutine(ToAreaByTime(4));
                }
                else ChangeLocation(4);
                break;
        }
    }

    private System.Collections.IEnumerator ToAreaByTime(int number)
    {
        // Two seconds pass before the second leg, so the camera first glides to C.
        yield return new WaitForSeconds(2);
        ChangeLocation(number);
    }

    /// <summary>
    /// Each direction asks FindAreaByX/FindAreaByY for a neighbour; 999 means none, and the swipe
    /// does nothing.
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
    /// Sideways links exist only between C and D: right from D gives C, and left from C gives D.
    /// </summary>
    private int FindAreaByX(bool right = true)
    {
        int index = 999;
        if (right)
        {
            if (currentArea == target_AreaD.gameObject.name)
                return 3;
        }
        else
        {
            if (currentArea == target_AreaC.gameObject.name)
                return 4;
        }
        return index;
    }

    /// <summary>
    /// Vertical links form the chain A–B–C. Up from A needs Q201_2Done; up from B, down from B and
    /// down from C are always open.
    /// </summary>
    private int FindAreaByY(bool up = true)
    {
        int index = 999;
        if (up)
        {
            if (currentArea == target_AreaA.gameObject.name)
            {
                if (ProfileManager.Instance.loc02States.Q201_2Done == true)
                    return 2;
            }
            else if (currentArea == target_AreaB.gameObject.name)
                return 3;
        }
        else
        {
            if (currentArea == target_AreaB.gameObject.name)
                return 1;
            else if (currentArea == target_AreaC.gameObject.name)
                return 2;
        }
        return index;
    }
}
