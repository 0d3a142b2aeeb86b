/*
 * Singleton computer button that launches minigame 5. Its click listener is always added, but
 * EnableButton makes it interactable and adds an effect and a scaling animation. Start calls
 * EnableButton once Q214 is done, and the click itself also needs Q207 done.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Computer : MonoBehaviour
{
	public static Loc02Computer Instance;

	public Button button;

    public GameObject effect;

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
        button.onClick.AddListener(delegate { ShowMG(); });
        CheckSave();
    }

    void CheckSave()
    {
        if (ProfileManager.Instance.loc02States.Q214Done == true)
        {
            //Activate Button and Visuals
            EnableButton();
        }
    }

    void ShowMG()
    {
        //Add MG5
        if (ProfileManager.Instance.loc02States.Q207Done == true)
        {
            Loc02MGManager.Instance.LoadMG(5);
        }
    }

    public void EnableButton()
    {
        button.interactable = true;
        effect.SetActive(true);
        GetComponent<Animator>().SetBool("Scaling", true);
    }
}
