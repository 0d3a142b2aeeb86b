/*
 * Singleton panel that lists save profiles in a fixed set of slots. Each opening rebuilds the
 * slots from ProfileManager's profiles, and the close button toggles the panel shut.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadPanel : MonoBehaviour
{
    public static SaveLoadPanel Instance;

    private Animator anim;
    public Button close;

    public List<SaveLoadSlot> slots = new List<SaveLoadSlot>();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        anim = GetComponent<Animator>();

        close.onClick.AddListener(delegate
        {
            Show();
        });
    }

    public void CreateList()
    {
        // Every slot is reset first, so slots beyond the profile count show as empty.
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].Reset();
        }

        // Profile i fills slot i, in list order.
        for (int i = 0; i < ProfileManager.Instance.GetProfiles().Count; i++)
        {
            slots[i].Show(ProfileManager.Instance.profiles[i].GetName(), ProfileManager.Instance.profiles[i].GetScene(), ProfileManager.Instance.profiles[i].percents.ToString() + "%", ProfileManager.Instance.profiles[i].dateTime.ToString());
        }
    }

    public void Show()
    {
        // The list is rebuilt only while the Show flag is false, so it refreshes when the panel
        // opens, not when it closes.
        if (anim.GetBool("Show") == false)
            CreateList();

        anim.SetBool("Show", !anim.GetBool("Show"));
    }
}
