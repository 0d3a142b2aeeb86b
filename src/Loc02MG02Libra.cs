/*
 * Keeps the water totals of the two pans and tilts the beam, handler, toward an angle of amountL
 * minus amountR degrees. Every UpdateAmount recomputes that angle and calls Loc02MG02.Win when
 * both totals equal 21.
 */
using UnityEngine;

public class Loc02MG02Libra : MonoBehaviour
{
    public static Loc02MG02Libra Instance;

    public int amountR;  //  Количество воды на правой чаше
    public int amountL;  //  Количество воды на левой чаше

    private float speed = 1;
    private float angle;
    private Quaternion _angleQ;

    public GameObject handler;
    public GameObject takenBucket;

    Loc02MG02 manager;

    private void Awake()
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
    }

    void Start()
    {
        // The puzzle manager is looked up on the parent, so this object must sit directly under
        // Loc02MG02.
        manager = transform.parent.GetComponent<Loc02MG02>();
    }

    private void FixedUpdate()
    {
        // t grows with Time.time, the time since the game started, and Slerp clamps it at 1. At 30
        // s, for example, t is 0.1; from 300 s on the beam jumps straight to its target.
        handler.transform.rotation = Quaternion.Slerp(handler.transform.rotation, _angleQ, Time.time * speed / 300);
    }

    void RotateHandler()
    {
        // For example, amountL 25 and amountR 21 give a tilt of 4 degrees.
        angle = amountL - amountR;
        _angleQ.eulerAngles = new Vector3(0, 0, angle);

        if(amountR == 21 && amountL == 21)
        {
            manager.Win();
        }
    }

    public void UpdateAmount(string side, int amount, bool plus)
    {
        Debug.Log("Plus: " + plus);
        if (plus)
        {
            // Sides are matched by balance object name; any other name changes no total but still
            // reruns RotateHandler.
            if (side == "R balance")
            {
                amountR += amount;
            }
            else if (side == "L balance")
            {
                amountL += amount;
            }
        }
        else
        {
            if (side == "R balance")
            {
                amountR -= amount;
            }
            else if (side == "L balance")
            {
                amountL -= amount;
            }
        }
        Debug.Log("Side R " + amountR);
        Debug.Log("Side L " + amountL);
        RotateHandler();
    }
}
