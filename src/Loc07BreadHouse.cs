/*
 * Restores the bread house in location 7 from saved quests. Q702 recolours the candy and removes
 * its slot, Q704 plays the rope animation, and Q705 opens the hole and shows the honey. Two sound
 * methods play the location's hit and fly clips through SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc07BreadHouse : MonoBehaviour
{
    public static Loc07BreadHouse Instance;

    public Animator anim;

    public GameObject slot;
    public GameObject hole;
    public GameObject honey;
    public GameObject candy;

    public bool threadAdded;
    public bool candyAdded;

    public GameObject candyOnThread;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (ProfileManager.Instance.loc07States.Q702Done == true)
        {
            ChangeCandyColor();
            DestroySlot();
        }

        if(ProfileManager.Instance.loc07States.Q704Done == true)
        {
            ShowRope();
        }

        if(ProfileManager.Instance.loc07States.Q705Done == true)
        {
            hole.SetActive(true);
            MakeHole();
        }

    }

    public void ChangeCandyColor()
    {
        // Opaque white shows the sprite in its own colours, since an Image multiplies its texture
        // by this tint.
        candy.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    public void ShowRope()
    {
        anim.SetTrigger("Show");
    }

    public void MakeHole()
    {
        honey.SetActive(true);
        anim.SetTrigger("MakeHole");
    }

    public void PlayHitSound()
    {
        SoundManager.Instance.PlayAudioFile("loc07_hit_sound");
    }

    public void PlayFlySound()
    {
        SoundManager.Instance.PlayAudioFile("loc07_fly_sound");
    }

    public void DestroySlot()
    {
        // Unity destroys the object at the end of the frame, not immediately.
        Destroy(slot);
    }

}
