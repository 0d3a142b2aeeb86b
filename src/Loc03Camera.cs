/*
 * Controls the location-three camera, which jumps straight to one of four area targets instead of
 * easing toward them. Start restores the saved area, or A when none is saved, and places the
 * camera at once. ChangeLocation retargets, changes music, area block and hint area, moves the
 * camera and saves the index. GoToArea maps names straight to indexes, while Swipe finds
 * neighbours through FindAreaByX/FindAreaByY.
 */
using UnityEngine;

public class Loc03Camera : MonoBehaviour {
    public static Loc03Camera Instance;

    public Transform target;
    public Transform target_AreaA;
    public Transform target_AreaB;
    public Transform target_AreaC;
    public Transform target_AreaD;

    public string currentArea;

    Animator anim;

    void Awake(){
        if(Instance == null){
            Instance = this;
            return;
        }
        Destroy(gameObject);
    }

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();

        // Area A music starts before the saved area is known; FindLastTarget may replace it.
        SoundManager.Instance.ChangeBackgroundMusic("loc03_area_A_ambient");
        FindLastTarget();
        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
    }

    void FindLastTarget(){
        // A saved value of 0 means no area is stored, so the camera falls back to area A below.
        if(ProfileManager.Instance.loc03States.CameraArea != 0){
            switch (ProfileManager.Instance.loc03States.CameraArea){
                case 1:
                    SoundManager.Instance.ChangeBackgroundMusic("loc03_area_A_ambient");
                    target = target_AreaA;
                    break;
                case 2:
                    SoundManager.Instance.ChangeBackgroundMusic("loc03_area_B_ambient");
                    target = target_AreaB;
                    break;
                case 3:
                    SoundManager.Instance.ChangeBackgroundMusic("loc03_area_C_ambient");
                    target = target_AreaC;
                    if (L3Clock.Instance.clockSound)
                    {
                        SoundManager.Instance.ChangeBackgroundMusic("loc03_area_C_ambient");
                    }
                    break;
                case 4:
                    SoundManager.Instance.ChangeBackgroundMusic("loc03_area_D_ambient");
                    target = target_AreaD;
                    break;
            }
            AreaBlocks.Instance.ActivateBlock(target.name);
            // This position is overwritten straight away by ToArea, which also sets z to -200.
            transform.localPosition = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
        else{
            SoundManager.Instance.ChangeBackgroundMusic("loc03_area_A_ambient");
            target = target_AreaA;
        }
        ToArea();
    }

    private void ToArea()
    {
        if (target)
        {
            // z is always forced to -200 here, whatever the camera's scene depth.
            transform.position = new Vector3(target.position.x, target.position.y, -200);
        }
    }

    public void ShowCinemaFX(){
        // The cursor is hidden and not shown again here. AlwaysAnimate keeps the animator running
        // even when its object would be culled.
        Cursor.visible = false;
        anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        anim.SetTrigger("ShowCinema");
    }

    public void ChangeLocation(int index){

        DragHandler.CheckCurrentCursor();

        anim.SetTrigger("Vignette");

        SoundManager.Instance.PlayAudioFile("next_location");

        if(index == 1){
            target = target_AreaA;
            SoundManager.Instance.ChangeBackgroundMusic("loc03_area_A_ambient");
        }
        else if(index == 2){
            target = target_AreaB;
            SoundManager.Instance.ChangeBackgroundMusic("loc03_area_B_ambient");
        }
        else if(index == 3)
        {
            target = target_AreaC;
            // Area C music changes only when L3Clock's clockSound is set; otherwise the previous
            // music keeps playing.
            if (L3Clock.Instance.clockSound)
            {
                SoundManager.Instance.ChangeBackgroundMusic("loc03_area_C_ambient");
            }
        }
            
        else if(index == 4){
            // Entering area D plays the dive sound on top of the usual transition sound.
            SoundManager.Instance.PlayAudioFile("loc03_dive");
            target = target_AreaD;
            SoundManager.Instance.ChangeBackgroundMusic("loc03_area_D_ambient");
        }
        AreaBlocks.Instance.ActivateBlock(target.name);
        currentArea = target.name;
        HintManager.Instance.currentArea = currentArea;
        // Moves the camera onto the new target at once; this location has no smoothing.
        ToArea();
        ProfileManager.Instance.loc03States.CameraArea = index;
    }

    private void CreateFIEffect(){
        var FIPanelGO = Instantiate(Resources.Load("FX/FadingInPanel")) as GameObject;
        FIPanelGO.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);
        FIPanelGO.transform.position = target.position;
    }

    public void GoToArea(string areaName)
    {
        // Every area is reachable directly by name here, with no intermediate stops.
        switch (areaName)
        {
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

    /// <summary>
    /// 999 from the lookups means there is no neighbour in that direction, and the swipe is
    /// ignored.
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
    /// Sideways order is C–B–A with A rightmost. Left from A to B needs Q305Done; the other steps
    /// are always open.
    /// </summary>
    private int FindAreaByX(bool right = true)
    {
        int index = 999;
        if (right)
        {
            if(currentArea == target_AreaB.gameObject.name)
                return 1;
            if(currentArea == target_AreaC.gameObject.name)
                return 2;
        }
        else
        {
            if (currentArea == target_AreaA.gameObject.name)
            {
                if (ProfileManager.Instance.loc03States.Q305Done)
                    return 2;
            }
            else if (currentArea == target_AreaB.gameObject.name)
                return 3;
        }
        return index;
    }

    /// <summary>
    /// Only B and D link vertically: up from B gives D, and down from D gives B.
    /// </summary>
    private int FindAreaByY(bool up = true)
    {
        int index = 999;
        if (up)
        {
            if(currentArea == target_AreaB.gameObject.name)
                return 4;
        }
        else
        {
            if(currentArea == target_AreaD.gameObject.name)
                return 2;
        }
        return index;
    }
}
