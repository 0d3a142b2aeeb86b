/*
 * Tags this object at Start and makes its button open MG 5 through Loc01MGManager. The click works
 * only when Q115 is taken, Q116 and Q102 are done, and mg02Status is "wait".
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc01Computer : MonoBehaviour {

    public static Loc01Computer Instance;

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

    void Start()
    {
        gameObject.tag = "loc01 - MG05Computer";
        button = GetComponent<Button>();
        // Removing the existing listeners first leaves ShowMG as the only click handler.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => { ShowMG(); });

        // This check must stay after button is assigned, because ShowSuccessMessage writes
        // button.interactable, and it also removes the search cursor.
        if (ProfileManager.Instance.loc01States.mg05Done)
        {
            ShowSuccessMessage();
        }
    }

    void ShowMG()
    {
        if (Journal.Instance.GetQuestTakenStatusByID("Q115") && ProfileManager.Instance.loc01States.Q116Done && ProfileManager.Instance.loc01States.Q102Done && ProfileManager.Instance.loc01States.mg02Status == "wait")
        {
            Loc01MGManager.Instance.LoadMG(5);
        }

    }

    public void ShowSuccessMessage()
    {
        Destroy(GetComponent<CursorSearchCharger>());
        button.interactable = false;
        successMessage.SetActive(true);
    }
}
