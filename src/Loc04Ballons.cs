/*
 * Plays the balloons' fly-away animation, either when FlyAway is called or at scene start if quest
 * Q410 is already saved as done, so a reloaded scene shows the finished state.
 */
using UnityEngine;

public class Loc04Ballons : MonoBehaviour
{
    #region Variables
    public static Loc04Ballons Instance;

    Animator anim;
    #endregion

    #region Methods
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

    void Start()
    {
        anim = GetComponent<Animator>();

        if (ProfileManager.Instance.loc04States.Q410Done)
        {
            FlyAway();
        }
    }

    public void FlyAway()
    {
        anim.SetTrigger("Fly");
    }
    #endregion
}
