/*
 * Singleton grass button that opens minigame 3. On Start, if Q204_2 is done and mg03 is not, the
 * pointer and button are turned on. Otherwise both are off and the key is hidden, but mg03 done
 * then shows the key again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Grass : MonoBehaviour
{
	public static Loc02Grass Instance;

    public GameObject mgPointer;
    public GameObject key;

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
        GetComponent<Button>().onClick.AddListener(delegate { ShowMG(); });
    }

    void CheckSave() 
    {
        if(ProfileManager.Instance.loc02States.Q204_2Done==true && ProfileManager.Instance.loc02States.mg03Done==false)
        {
            ShowMGPointer(true);
        }
        else 
        {
            ShowMGPointer(false);
            ShowKey(false);
        }

        if (ProfileManager.Instance.loc02States.mg03Done == true)
        {
            ShowKey(true);
        }
    }

    public void ShowMGPointer(bool status)
    {
        mgPointer.SetActive(status);
        // Interactable follows the pointer, so the listener added in Start fires only while the
        // pointer is shown.
        GetComponent<Button>().interactable = status;
    }

    public void ShowKey(bool status)
    {
        key.SetActive(status);
    }

    void ShowMG()
    {
        Loc02MGManager.Instance.LoadMG(3);
    }
}
