/*
 * Plays the paper ship's wind animation and makes the scissors collectable when the fan starts. At
 * scene start, a profile key under the scissors' name removes them as already taken.
 */
using UnityEngine;

public class Loc04PaperShip : MonoBehaviour
{
    #region Variables
    public static Loc04PaperShip Instance;

    Animator anim;
    public GameObject scissors;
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

        if (ProfileManager.Instance.HasKey(scissors.name))
        {
            Destroy(scissors);
        }
    }

    public void ActivateWind()
    {
        scissors.AddComponent<CollectableItem>();
        anim.SetTrigger("Wind");
    }
    #endregion
}
