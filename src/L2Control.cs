/*
 * Singleton that drives a control prop's Animator and its broken and fixed visuals. On Start it
 * reads the location-02 save and raises the Show animation when Q211 is done but Q213 is not. Fix
 * swaps the broken object for the fixed one, and MoveControlUp fires the "Go Up" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class L2Control : MonoBehaviour
{
	public static L2Control Instance;

	private Animator anim;
    public GameObject brokenControl;
    public GameObject fixedControl;
    
    void Awake()
	{
		// A second copy destroys its own GameObject, so Instance keeps pointing at the first one.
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
        // anim must be cached before CheckSave, because Show uses it straight away.
        anim = GetComponent<Animator>();
        CheckSave();
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.Q211Done == true && ProfileManager.Instance.loc02States.Q213Done == false)
        {
            Show();
        }
    }

    public void Fix()
    {
        fixedControl.SetActive(true);
        brokenControl.SetActive(false);
    }

    public void Show()
    {
        anim.SetBool("Show", true);
    }

    public void MoveControlUp()
    {
        anim.SetTrigger("Go Up");
    }
}
