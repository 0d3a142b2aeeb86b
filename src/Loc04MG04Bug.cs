/*
 * Moves the bug: MoveDown repeats every 0.1 s to drag it down, sideways steps come from key or
 * button presses, and Restart returns it to the position captured in Start.
 */
using UnityEngine;

public class Loc04MG04Bug : MonoBehaviour
{
    public static Loc04MG04Bug Instance;
    public float thrustDown;
    public float thrust;
    public Rigidbody2D rb;

    public Vector3 startPosition;
    void Awake()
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
        startPosition = gameObject.transform.position;
        transform.position = startPosition;
        rb = GetComponent<Rigidbody2D>();
        // Each sideways step is thrust × deltaTime; with thrust 100 at 60 fps that comes to about
        // 1.67 units.
        if (GamepadManager.Instance.gamepadExist)
        {
            thrust = 100;
        }

        // MoveDown also scales by the current frame's deltaTime, so the drop per tick varies with
        // frame rate.
        InvokeRepeating("MoveDown", 0.1f, 0.1f);

    }

    public void MoveRight()
    {
        transform.Translate(Vector3.right * thrust * Time.deltaTime);
    }
    public void MoveLeft()
    {
        transform.Translate(-Vector3.right * thrust * Time.deltaTime);
    }
    void MoveDown()
    {
        transform.Translate(Vector3.down * thrustDown * Time.deltaTime);
    }

    public void Restart()
    {
        transform.position = startPosition;
    }


}
