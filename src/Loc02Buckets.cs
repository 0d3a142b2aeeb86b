/*
 * Singleton for the buckets. Once Q207 is done, it turns them into a button that opens minigame 2,
 * or removes itself if that minigame is already done. Before Q207 it leaves them as the scene set
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Buckets : MonoBehaviour
{
	public static Loc02Buckets Instance;

	public Button buckets;
    public GameObject mgPointerGO;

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
        if (ProfileManager.Instance.loc02States.Q207Done == true)
        {
            if (ProfileManager.Instance.loc02States.mg02Done == false)
            {
                ActivateMG();
            }
            else
            {
                DestroyGO();
            }
        }
    }

    public void ActivateMG()
    {
        // The Slot component is removed before the click listener is added, so the buckets no
        // longer act as a Slot, only as a minigame launcher.
        Destroy(buckets.GetComponent<Slot>());
        buckets.onClick.AddListener(delegate { Loc02MGManager.Instance.LoadMG(2); });
        ShowMGPointer(true);
    }

    public void ShowMGPointer(bool value)
    {
        mgPointerGO.SetActive(value);
    }

    public void DestroyGO()
    {
        Destroy(gameObject);
    }
}
