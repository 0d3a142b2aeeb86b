/*
 * Animates the vacuum cleaner's ticket. TakeTicket shows the ticket object and plays its take
 * animation. At scene start, a saved Q417 sets the ShowTicket trigger so the ticket appears again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc04VacuumCleaner : MonoBehaviour
{
    #region Variables
    public static Loc04VacuumCleaner Instance;

    Animator anim;
    public GameObject ticket;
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
        anim = GetComponent<Animator>();

        if (ProfileManager.Instance.loc04States.Q417Done)
        {
            anim.SetTrigger("ShowTicket");
        }
    }

    public void TakeTicket()
    {
        ticket.SetActive(true);
        anim.SetTrigger("TakeTicket");
    }
    #endregion
}
