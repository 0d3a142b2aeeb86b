/*
 * Singleton antenna button that opens minigame 4 through Loc02MGManager. On Start it destroys
 * itself if the save marks mg04 done. Otherwise its button and pointer are enabled only when Q205
 * is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Antenna : MonoBehaviour
{
	public static Loc02Antenna Instance;

	private Button button;

    public GameObject pointer;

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
        button = GetComponent<Button>();
        button.onClick.AddListener(delegate { ShowMG(); });

        if (ProfileManager.Instance.loc02States.mg04Done == true)
        {
            DestroyGO(); 
        }
        else 
        {
            if (ProfileManager.Instance.loc02States.Q205Done == true)
            {
                ShowMGPointer(true);
            }
            else
            {
                ShowMGPointer(false);
            }
        }
    }

    public void ShowMGPointer(bool value)
    {
        // The click listener is added in Start in every case, so disabling the Button component is
        // what blocks clicks before Q205.
        gameObject.GetComponent<Button>().enabled = value;
        pointer.SetActive(value);
    }

    void ShowMG()
    {
        Loc02MGManager.Instance.LoadMG(4);
    }

    public void DestroyGO()
    {
        Destroy(gameObject);
    }
}
