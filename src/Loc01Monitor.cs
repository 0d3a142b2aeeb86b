 /*
  * Makes this object's button play a click sound and open MG 4, and shows the success message when
  * mg04Done is saved. The button stays interactive after success, so MG 4 can be opened again.
  */
 using UnityEngine;
using UnityEngine.UI;

public class Loc01Monitor : MonoBehaviour
{
    public static Loc01Monitor Instance;

    private Button button;

    public GameObject successMessage;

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

    private void Start()
    {
        if (ProfileManager.Instance.loc01States.mg04Done)
        {
            ShowSuccessMessage();
        }
        button = GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => { ShowMG(); });
    }

    void ShowMG()
    {
        SoundManager.Instance.PlayAudioFile("loc01_click_to_tv");
        Loc01MGManager.Instance.LoadMG(4);
    }

    public void ShowSuccessMessage()
    {
        successMessage.SetActive(true);
    }
}
