/*
 * Restores and advances the fan through its stages: body, blades, spinning and dropped blades.
 * Start replays each saved stage in order. Activate also starts the wind on Loc04PaperShip, which
 * makes the scissors collectable.
 */
using UnityEngine;

public class Loc04Fan : MonoBehaviour
{
    #region Variables
    public static Loc04Fan Instance;

    public GameObject body;
    public GameObject blades;
    public GameObject fanBlades;
    public GameObject windParticles;

    Animator anim;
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

        if (ProfileManager.Instance.loc04States.Q401Done)
        {
            ShowBody();
        }

        if (ProfileManager.Instance.loc04States.Q402Done)
        {
            ShowBlades();
            RenameSlot();
        }

        if (ProfileManager.Instance.loc04States.Q402_2Done)
        {
            Activate();
        }

        if (ProfileManager.Instance.loc04States.Q413Done)
        {
            DropBlades();
        }

        // A profile key under the blades' name removes them, so blades already taken do not show
        // again after a reload.
        if (ProfileManager.Instance.HasKey(fanBlades.name))
        {
            Destroy(fanBlades);
        }
    }

    public void ShowBlades()
    {
        blades.SetActive(true);
    }

    public void RenameSlot()
    {
        // Object names are not saved, so Start renames the body again from Q402Done on each load.
        body.name = "Q402_2_Fan";
    }

    public void ShowBody()
    {
        body.SetActive(true);
    }

    public void Activate()
    {
        anim.SetTrigger("Rotation");
        windParticles.SetActive(true);
        Loc04PaperShip.Instance.ActivateWind();
    }

    public void DropBlades()
    {
        fanBlades.AddComponent<CollectableItem>();
        anim.SetTrigger("DropBlades");
    }
    #endregion
}
