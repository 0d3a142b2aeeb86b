using UnityEngine;
/// <summary>
/// Toaster state: its button, slots and two toasts that become collectable after Q709.
/// </summary>
public class Loc07Toster : MonoBehaviour
{
    public static Loc07Toster Instance = null;

    public Animator anim;
    public GameObject button;
    public GameObject slot;

    public GameObject tostSlot1;
    public GameObject tostSlot2;
    public GameObject tost1;
    public GameObject tost2;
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
        // On reload after Q709, the button and collectable toasts are restored without replaying
        // the animation.
        if (ProfileManager.Instance.loc07States.Q709Done)
        {
            ShowButton(true);
            AddCollectebleItem();
        }
    }
    public void ShowTosts()
    {
        anim.SetTrigger("Show");
    }

    public void ShowButton(bool value)
    {
        button.SetActive(value);
    }

    public void DestroySlot()
    {
        Destroy(slot);
    }

    /// <summary>
    /// Only 1 and 2 are recognised; any other index does nothing.
    /// </summary>
    public void DestroyTostSlot(int index)
    {
        if (index == 1)
        {
            Destroy(tostSlot1);
        }
        else if(index == 2)
        {
            Destroy(tostSlot2);
        }
    }

    /// <summary>
    /// Each call adds another CollectableItem component, so call it once per toast.
    /// </summary>
    public void AddCollectebleItem()
    {
        tost1.AddComponent<CollectableItem>();
        tost2.AddComponent<CollectableItem>();
    }
}
