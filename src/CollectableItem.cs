/*
 * Turns a scene object into a pickup that the player takes by mouse click or gamepad press,
 * records the take in the player profile, and fades the object out. Awake removes objects the
 * profile already marks as taken. Start derives the item name and sizes a click collider.
 * TryTakeItem asks Inventory to accept the item and then runs the normal take, the berrie take, or
 * both. Either take path sets taken, which Update then uses to fade and destroy the object over
 * later frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectableItem : MonoBehaviour
{
	public string itemName;

	public Image image;
	public string area;

	private bool avaliable = false;

	public bool taken = false;

	public bool createFX = true;

	private float alpha = 1;

    private void Awake()
    {
        // The profile key is the full object name, the same key Take and TakeBerrie save as
        // "taken", so an item taken once is removed when the scene loads again.
        if (ProfileManager.Instance.HasKey(gameObject.name))
        {
            Destroy(gameObject);
        }

        //add cursor hand Changepr
        gameObject.AddComponent<CursorHandChanger>();
    }

    // Start is called before the first frame update
    void Start()
	{
        // The item name is the text before the first space. For example, "key (2)" gives "key", so
        // copies of one item share an inventory name while their full object names stay separate
        // profile keys.
        string[] nameParts = gameObject.name.Split(' ');

        itemName = nameParts[0];

		image = gameObject.GetComponent<Image>();
        AddBoxCollider2D();
    }

    /// <summary>
    /// if object does not have box collider
    /// </summary>
    private void AddBoxCollider2D()
    {
		float width = 0;
		float height = 0;

		// The collider starts at the Image rect size and is then widened to at least 70 units on
		// each axis. For example, a 40 by 120 rect gives a 70 by 120 collider. OnMouseDown and the
		// raycast in GamepadCursor both depend on this collider.
		gameObject.AddComponent<BoxCollider2D>();
        gameObject.GetComponent<BoxCollider2D>().size = gameObject.GetComponent<Image>().rectTransform.sizeDelta;

        if(gameObject.GetComponent<Image>().rectTransform.sizeDelta.x < 70)
        {
            width = 70;
        }
        else
        {
            width = gameObject.GetComponent<Image>().rectTransform.sizeDelta.x;
        }
        if (gameObject.GetComponent<Image>().rectTransform.sizeDelta.y < 70)
        {
            height = 70;
        }
        else
        {
            height = gameObject.GetComponent<Image>().rectTransform.sizeDelta.y;
        }

        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

    void OnMouseDown()
    {
        TryTakeItem();
    }

    /// <summary>
    /// for GamepadCursor class
    /// </summary>
    public void TryTakeItem()
    {
        //if item was not taken before
        if (taken == false)
        {
            // Once either path below sets taken, the check above stops further clicks or presses
            // from taking the item again.
            Debug.Log("Inventory: trying to take " + itemName);
            DragHandler.CheckCurrentCursor();

            // The normal take runs only when Inventory accepts the item, but the berrie path runs
            // on the name alone, so a berrie also goes through Take whenever Inventory accepts it.
            if (Inventory.Instance.TakeCollectable(itemName))
            {
                Take(); //show fx
            }
            if (itemName == "ci_berrie")
            {
                TakeBerrie();
            }
        }
    }

    /// <summary>
    /// if object is berrie
    /// </summary>
    private void TakeBerrie()
    {
        SoundManager.Instance.PlayAudioFile("item_collect_sound");
        BerrieManager.Instance.TakeBerrie();
        HintManager.Instance.DestroyCreatedHints();
        HintManager.Instance.UpdateHelpTime();
        if (gameObject.GetComponent<Animator>() != null)
        {
            gameObject.GetComponent<Animator>().enabled = false;
        }
        taken = true;
        CreateStarFx();
        ProfileManager.Instance.SaveString(gameObject.name, "taken");
        // The tutorial flag is written to the profile and ACH_02 is unlocked only while
        // SaveManager has no "aACH_02" key.
        if (!SaveManager.Instance.HasKey("aACH_02"))
        {
            ProfileManager.Instance.SaveString("aTutorial_02", "Done");
            AchievementManager.Instance.UnlockAchievement("ACH_02");
        }
    }

    /// <summary>
    /// item is not berrie
    /// </summary>
    private void Take()
    {
        HintManager.Instance.DestroyCreatedHints();
        HintManager.Instance.UpdateHelpTime();
        if (gameObject.GetComponent<Animator>() != null)
        {
            gameObject.GetComponent<Animator>().enabled = false;
        }
        taken = true;
        // Unlike the berrie path, the particles fly to this item's inventory window, and the
        // collectable count is refreshed afterwards.
        CreateStarWayFx();
        ProfileManager.Instance.SaveString(gameObject.name, "taken");
        GameManager.Instance.UpdateCollectableCount();
    }

    /// <summary>
    /// add animator,if item does not have it
    /// OnEnableGears method
    /// </summary>
    public void AddAnimator()
    {
        gameObject.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animator/CollectableItem");
    }

    private void CreateStarWayFx()
    {
		var star = (GameObject)Instantiate(Resources.Load("FX/StarWayParticles"));
		star.transform.localPosition = new Vector3(0, 0, 0);
		// The zero position set just above is overwritten here, so the particles start at the
		// item's world position.
		star.transform.localPosition = transform.position;
		// The target is looked up by itemName, so the window for that name must already exist.
		star.GetComponent<ItemFlyer>().SetTarget(InventoryListManager.Instance.GetInventoryWindowByItemName(itemName).transform);
	}

    private void CreateStarFx()
    {
        var star = (GameObject)Instantiate(Resources.Load("FX/AfterTakeParticle"));
        star.transform.localPosition = transform.position;
    }

    /// <summary>
    /// set status when cursor is on item
    /// </summary>
    /// <param name="status"></param>
    public void SetAvaliableStatus(bool status)
    {
        avaliable = status;
    }

    /// <summary>
    /// return avaliabel status
    /// </summary>
    /// <returns></returns>
    public bool GetAvalibleStatus()
    {
        return avaliable;
    }

    // Update is called once per frame
    void Update()
    {
        // Fading counts frames, not seconds. Alpha starts at 1 and drops by 0.05 each frame, so
        // the SpriteRenderer or Image fades over about 20 frames before the object is destroyed.
        // With createFX cleared, the object is destroyed on the first frame after it is taken.
        if (taken)
        {
            {
                if (createFX)
                {
                    if(alpha > 0f)
                    {
                        alpha -= 0.05f;
                        if (GetComponent<SpriteRenderer>())
                        {
                            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                        }

                        if (GetComponent<Image>())
                        {
                            GetComponent<Image>().color = new Color(1, 1, 1, alpha);
                        }
                    }
                    else
                    {
                        Destroy(gameObject);
                    }
                    
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
