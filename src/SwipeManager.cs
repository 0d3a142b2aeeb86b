/*
 * Singleton that turns a one-finger touch drag into an up, down, left or right swipe and passes it
 * to the camera singleton of the active location scene. SwipeTouch compares where the first touch
 * began and where it ended. A timer run through CheckFilling and Fill turns swiping back on two
 * seconds after Reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwipeManager : MonoBehaviour
{
    public static SwipeManager Instance;

    public bool active = true;
    /// <summary>
    /// Seconds that Fill has added up since the last Reset.
    /// </summary>
    public float fillTime;

    bool filling = false;

    /// <summary>
    /// Minimum travel along an axis, in touch-position pixels, before a release counts as a swipe.
    /// </summary>
    public float swipeCorrection = 500f;
    public Vector2 firstPressPos;
    public Vector2 secondPressPos;
    public Vector2 currentSwipe;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        // Only the kept instance reaches this line, so only that instance survives scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
    }

    void CheckFilling()
    {
        if (filling)
        {
            Fill();
        }
    }

    void Fill()
    {
        fillTime += Time.deltaTime;

        // At 60 frames per second, about 120 calls push fillTime past 2 and turn swiping back on.
        if (fillTime >= 2f)
        {
            Debug.Log("Swipe Active");
            filling = false;
            active = true;
        }
    }

    public void Reset()
    {
        // Clears the input axes and the stored positions and starts the refill timer; active is
        // left unchanged.
        Input.ResetInputAxes();
        fillTime = 0;

        filling = true;

        firstPressPos = new Vector2(0, 0);
        secondPressPos = new Vector2(0, 0);
        currentSwipe = new Vector2(0, 0);
    }

    //Mobile
    public void SwipeTouch()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);

            // Swipes are tracked only while DragHandler reports an item being dragged.
            if (DragHandler.itemBeingDragged != null)
            {
                if (t.phase == TouchPhase.Began) //zakucavanje prsta pocetna pozicija
                {
                    firstPressPos = new Vector2(t.position.x, t.position.y);
                }

                if (t.phase == TouchPhase.Ended) //on se podigao
                {
                    secondPressPos = new Vector2(t.position.x, t.position.y);

                    // The Vector3 result converts implicitly to Vector2, which drops its zero z
                    // component.
                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                    Debug.Log(currentSwipe);

                    if (active)
                    {
                        // Vertical checks come first. A delta of (600, 700) counts as up, and only
                        // a mostly sideways delta such as (-600, 300) reaches the left branch.
                        if (currentSwipe.y > swipeCorrection)
                        {
                            Debug.Log("up swipe");
                            ToArea("up");
                        }
                        else if (currentSwipe.y < -swipeCorrection)
                        {
                            Debug.Log("down swipe");
                            ToArea("down");
                        }
                        else if (currentSwipe.x < -swipeCorrection)
                        {
                            Debug.Log("left swipe");
                            ToArea("left");
                        }
                        else if (currentSwipe.x > swipeCorrection)
                        {
                            Debug.Log("right swipe");
                            ToArea("right");
                        }
                    }
                }
            }
        }
    }

    //PC
    public void SwipeMouse()
    {
    }

    void ToArea(string swipeDirestion)
    {
        // Swipes are passed on only while GetWindowStatus returns false; scenes other than Loc01
        // to Loc07 ignore them.
        if (GameManager.Instance.GetWindowStatus() == false)
        {
            if (SceneManager.GetActiveScene().name == "Loc01")
            {
                Loc01SmoothCamera2D.Instance.Swipe(swipeDirestion);
            }
            else if (SceneManager.GetActiveScene().name == "Loc02")
            {
                Loc02SmoothCamera2D.Instance.Swipe(swipeDirestion);
            }
            else if (SceneManager.GetActiveScene().name == "Loc03")
            {
                Loc03Camera.Instance.Swipe(swipeDirestion);
            }
            else if (SceneManager.GetActiveScene().name == "Loc04")
            {
                Loc04Camera.Instance.Swipe(swipeDirestion);
            }
            else if(SceneManager.GetActiveScene().name == "Loc05")
            {   
                Loc05Camera.Instance.Swipe(swipeDirestion);
            }
            else if (SceneManager.GetActiveScene().name == "Loc06")
            {
                Loc06Camera.Instance.Swipe(swipeDirestion);
            }
            else if (SceneManager.GetActiveScene().name == "Loc07")
            {
                Loc07Camera.Instance.Swipe(swipeDirestion);
            }
        }
    }
}
