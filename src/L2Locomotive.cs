/*
 * Singleton that swaps the locomotive for its moved version and starts a cloud effect. This
 * happens when Show is called, or on Start if the save marks Q213 done.
 */
using UnityEngine;
using UnityEngine.UI;

public class L2Locomotive : MonoBehaviour
{
	public static L2Locomotive Instance;

	public GameObject locomotive;
    public GameObject locomotiveMoved;
    public GameObject CloudFX;
    public Animator anim;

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
        CheckSave();
        anim = GetComponent<Animator>();
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.Q213Done == true)
        {
            Show();
        }
    }

    public void Show()
    {
        locomotive.SetActive(false);
        locomotiveMoved.SetActive(true);
        CloudFX.SetActive(true);
        // CloudFX is not just hidden: the object is destroyed 10 seconds after it is activated.
        Destroy(CloudFX, 10);
    }
}
