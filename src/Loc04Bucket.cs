/*
 * Makes the bucket appear through its Appear animation trigger. Other code can call it, and scene
 * start calls it when Q417 is saved as done, so a reloaded scene shows the bucket already present.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04Bucket : MonoBehaviour
{
    #region Variables
    public static Loc04Bucket Instance;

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

        if (ProfileManager.Instance.loc04States.Q417Done)
        {
            Appear();
        }
    }

    public void Appear()
    {
        anim.SetTrigger("Appear");
    }
    #endregion
}
