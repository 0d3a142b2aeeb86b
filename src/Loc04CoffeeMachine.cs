/*
 * Opens the coffee machine and makes its coffee collectable. A click on the closed button calls
 * Open, which switches to the opened view, starts the effect and adds a CollectableItem to the
 * coffee. With Q406 saved, Start removes the slot and opens the machine at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04CoffeeMachine : MonoBehaviour
{
    #region Variables
    public static Loc04CoffeeMachine Instance;

    public GameObject slot;
    public GameObject coffeeFX;
    public GameObject coffee;
    public Button closed;
    public GameObject opened;
    #endregion

    #region Methods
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
        closed.onClick.AddListener(() =>
        {
            Open();
        });

        if (ProfileManager.Instance.loc04States.Q406Done)
        {
            DeleteSlot();
            Open();
        }
    }

    public void Open()
    {
        closed.gameObject.SetActive(false);
        opened.SetActive(true);
        coffeeFX.SetActive(true);
        coffee.AddComponent<CollectableItem>();
    }

    public void DeleteSlot()
    {
        Destroy(slot);
    }
    #endregion
}
