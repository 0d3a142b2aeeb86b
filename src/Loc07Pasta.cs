/*
 * Singleton for the location 7 pasta. Start checks the Q718Done flag and, if it is set, shows the
 * pasta and destroys its slot. The same two steps are public so other code can apply them.
 */
using UnityEngine;
public class Loc07Pasta : MonoBehaviour
{
    public static Loc07Pasta Instance = null;

    public GameObject pasta;
    public GameObject slot;

    private void Awake()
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
        if (ProfileManager.Instance.loc07States.Q718Done)
        {
            ShowPasta(true);
            DestroySlot();
        }
    }

    public void ShowPasta(bool value)
    {
        pasta.SetActive(value);
    }

    public void DestroySlot()
    {
        Destroy(slot);
    }
}
