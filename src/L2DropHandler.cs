/*
 * Singleton that turns every object in drops on or off together. On Start it turns them all on if
 * the save marks Q204_2 done; otherwise it leaves them as the scene set them.
 */
using UnityEngine;
using UnityEngine.UI;

public class L2DropHandler : MonoBehaviour
{
	public static L2DropHandler Instance;

	public GameObject[] drops;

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
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.Q204_2Done == true)
        {
            ShowDrops(true);
        }
    }

    public void ShowDrops(bool status)
    {
        for (int a = 0; a < drops.Length; a++) {
            drops[a].SetActive(status);
        }
    }
}
