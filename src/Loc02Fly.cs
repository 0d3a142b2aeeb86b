/*
 * Singleton for a broken fly that is repaired in steps. RenameSlot gives the broken object a
 * Q202_2 name, FixPartly plays a partial-fix trigger, FixFly swaps in the fixed fly and sets its
 * flyToA bool, and FlyAway sets its GrabBottle bool. On Start the save decides the state: Q214
 * done removes the fly entirely, otherwise the Q202 and Q202_2 steps are replayed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Fly : MonoBehaviour
{
	public static Loc02Fly Instance;

    private Animator anim;
    public AudioSource audioSource;

    public GameObject flyBroken;
    public GameObject flyFixed;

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
        anim = GetComponent<Animator>();
        CheckSave();
    }

    void CheckSave()
    {
        if(ProfileManager.Instance.loc02States.Q214Done==true)
        {
            // Once Q214 is done nothing else is restored, since the whole fly object is gone.
            Destroy(gameObject);
        }
        else {
            if (ProfileManager.Instance.loc02States.Q202Done == true)
            {
                RenameSlot();
            }

            if (ProfileManager.Instance.loc02States.Q202_2Done == true)
            {
                flyBroken.SetActive(false);
                flyFixed.SetActive(true);
                // A restored fixed fly gets the Idle2 bool instead of the flyToA bool that FixFly
                // sets, so loading does not replay the flight.
                flyFixed.GetComponent<Animator>().SetBool("Idle2", true);
            }
        }
    }

    public void RenameSlot()
    {
        flyBroken.name = "Q202_2_Fly";
    }

    public void FixPartly()
    {
        anim.SetTrigger("Fix");
    }

    public void FixFly()
    {
        //Deactivate Fly and activate Fixed Fly
        flyBroken.SetActive(false);
        flyFixed.SetActive(true);

		SoundManager.Instance.PlayAudioFile("loc02_fly_complete");

		flyFixed.GetComponent<Animator>().SetBool("flyToA", true);
    }

    public void FlyAway()
    {
		SoundManager.Instance.PlayAudioFile("loc02_fly_complete");
		// Plays the same completion sound as FixFly before the grab animation.
		flyFixed.GetComponent<Animator>().SetBool("GrabBottle", true);
    }
}
