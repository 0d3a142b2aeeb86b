/*
 * Drives one inventory window in the quest UI. Init reads an InventoryItem and sets the window up
 * one of two ways: a total of 999 gives the mg layout, and anything else gives a counting window.
 * It then loads the item and hint sprites from Resources under the current scene. SetAmount
 * updates the counter. When the count reaches the total, the window plays sounds, turns its glass
 * yellow and marks itself collected. After 1.1 seconds it unblocks the item for dragging and
 * registers it with InventoryListManager. Hover events from InventoryWindowItem call ShowHint.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UIntro;

public class InventoryWindow : MonoBehaviour
{
	public Animator anim;
	/// <summary>
	/// Static, so one flag is shared by every window. SelectWindow and DestroyQuest both write it.
	/// </summary>
	static public bool selected = false;
	/// <summary>
	/// Cleared for mg and berrie windows, which makes ShowHint a no-op for them.
	/// </summary>
	private bool hintAvaliable = true;
	public bool collected = false;
	public bool mg = false;
	private bool berrie = false;
	private bool tutorial = false;
	public int currentAmount = 0;
	public int totalAmount = 0;
	public string inventoryWindowItemName;
	private Sprite inventoryItemSprite;
	public GameObject hint;
	public GameObject questItem;
	public GameObject questmark;
	public Text amount;
	public Image glass;
	public Image frame;

	void Start ()
	{
	}

	void CreateBiggerColliderBox()
	{
		transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		questItem.GetComponent<BoxCollider2D>().size = new Vector2(150, 150);
	}

	/// <summary>
	/// The gamepad cursor switches only on selection, and it uses the sprite cached by
	/// SetItemImage. Selecting before Init has run passes a null sprite.
	/// </summary>
	public void SelectWindow(bool value)
	{
		
		selected = value;
		anim.SetBool("Selected", selected);
		if(selected)
		{
			GamepadCursor.Instance.SwitchToItem(inventoryWindowItemName, inventoryItemSprite);
		}
	}

	public void Init(InventoryItem item)
	{
		inventoryWindowItemName = item.GetItemName();
		// The exact value 999 picks the mg layout: blue glass, a rotating questmark, a hidden
		// counter and no hint. SetItemImage runs after either branch.
		if(item.GetTotalAmount() == 999)
		{
			CreateMG(item.GetStatus());
		}
		else
		{
			CreateSimpleWindow(item);
		}
		SetItemImage(item.GetItemName(), item.GetHint());
	}

	public void CreateMG(string status)
	{
		SetColor(Color.blue);
		questmark.gameObject.SetActive(true);
		amount.gameObject.SetActive(false);
		hintAvaliable = false;
		questmark.GetComponent<Animator>().SetTrigger("Rotate");
		mg = true;
		// Only the exact string "active" swaps in the green questmark sprite.
		if(status == "active") MakeQuestmarkGreen();
	}

	public void CreateSimpleWindow(InventoryItem item)
	{
		// Berrie windows get the berrie frame and no hint. Berrie and tutorial windows (ids GI101
		// and GI102) are later skipped by the SetItemInListPrimary call in CollectQuestItem.
		if(item.GetItemName() == "ci_berrie" || item.GetItemName() == "ci_berrie2" || item.GetItemName() == "ci_berrie3" || item.GetItemName() == "ci_berrie4" || item.GetItemName() == "ci_berrie5" || item.GetItemName() == "ci_berrie6" || item.GetItemName() == "ci_7_berrie")
		{
			berrie = true;
			SetFrameImage("BerrieFrame");
			hintAvaliable = false;
		}
		if(item.GetItemId() == "GI101" || item.GetItemId() == "GI102")
		{
			tutorial = true;
		}
		if(item.GetStatus() == "unactive") SetColor(Color.grey);
		// The total must be set before the amount, because SetAmount compares against totalAmount.
		// In the other order a fresh window would compare against 0, so an amount of 0 would count
		// as collected.
		SetAfterDropStatus(item.GetReturnAfterDropStatus());
		SetTotalAmount(item.GetTotalAmount());
		SetAmount(item.GetAmount());
	}

	public void SetTotalAmount(int tempAmount)
	{
		totalAmount = tempAmount;
	}

	public void SetAmount(int amountOfItems)
	{
		currentAmount = amountOfItems;
		// Only exact equality collects. With a total of 3, an amount of 2 shakes and shows "2/3",
		// an amount of 3 clears the text and collects, and an amount of 4 shows "4/3".
		if(amountOfItems == totalAmount)
		{
			SoundManager.Instance.PlayAudioFile("grab_primary_item");
			amount.text = "";
			CollectQuestItem();
		}
		else
		{
			anim.SetTrigger("Shake");
			SoundManager.Instance.PlayAudioFile("grab_secondary_item");
			amount.text = amountOfItems.ToString() + "/" + totalAmount.ToString();
		}
	}

	/// <summary>
	/// Uses the cleared text as the collected marker, so a collected window reports 0 even though
	/// currentAmount still holds the total.
	/// </summary>
	public int GetAmount()
	{
		if(amount.text == "")
		{
			return 0;
		}
		else
		{
			return currentAmount;
		}
	}

	public void SetAfterDropStatus(bool status)
	{
		if(questItem.GetComponent<DragHandler>()) 
			questItem.GetComponent<DragHandler>().SetReturnAfterDrop(status);
	}

	public void SetItemImage(string itemName, string hintName)
	{
		// Loads from "InventoryItems/<scene>/<itemName>" and
		// "QuestWindowHints/<scene>/<hintName>". The item sprite is kept for SelectWindow, and the
		// hint sprite goes on the first child of the hint object.
		inventoryItemSprite = Resources.Load<Sprite>("InventoryItems/" + ProfileManager.Instance.GetScene() + "/" + itemName);
		Sprite tempGintSprite = Resources.Load<Sprite>("QuestWindowHints/" + ProfileManager.Instance.GetScene() + "/" + hintName);
		questItem.GetComponent<Image>().overrideSprite = inventoryItemSprite;
		hint.transform.GetChild(0).GetComponent<Image>().overrideSprite = tempGintSprite;
		questItem.GetComponent<InventoryWindowItem>().itemName = itemName;
	}

	public void SetItemHintImage(string hintImageName)
	{
		Sprite tempGintSprite = Resources.Load<Sprite>("QuestWindowHints/" + ProfileManager.Instance.GetScene() + "/" + hintImageName);
		Debug.Log("tempGintSprite: QuestWindowHints/" + ProfileManager.Instance.GetScene());
		hint.transform.GetChild(0).GetComponent<Image>().overrideSprite = tempGintSprite;
	}

	public void SetFrameImage(string frameImage)
	{
		Sprite tempFrameSprite = Resources.Load<Sprite>("Inventory/" + frameImage);
		frame.overrideSprite = tempFrameSprite;
		// A negative x scale mirrors the frame horizontally.
		frame.transform.localScale = new Vector3(-1f, 1f, 1f);
	}

	private void CollectQuestItem()
	{
		SoundManager.Instance.PlayAudioFile("all_items_collected");
		if(!berrie && !tutorial) StartCoroutine(InventoryListManager.Instance.SetItemInListPrimary(gameObject, 1));
		SetColor(Color.yellow);
		collected = true;
		anim.SetTrigger("Collect");
		StartCoroutine(UnblockItem());
	}

	/// <summary>
	/// After 1.1 seconds, restores raycast blocking so the item receives pointer events again. It
	/// then adds the window to the collected list and enables dragging only if a DragHandler is
	/// present.
	/// </summary>
	IEnumerator UnblockItem()
	{
		yield return new WaitForSeconds(1.1f);
		questItem.GetComponent<CanvasGroup>().blocksRaycasts = true;
		InventoryListManager.Instance.AddCollectedItemToList(this.gameObject);
		if(questItem.GetComponent<DragHandler>() != null)
		{
			questItem.GetComponent<DragHandler>().SetDragStatus(true);
		}
	}

	public void UpdateQuestmark()
	{
		questmark.GetComponent<Animator>().SetTrigger("Rotate");
	}

	public void MakeQuestmarkGreen()
	{
		Sprite greenMarkSprite= Resources.Load<Sprite>("Inventory/Questmark(Green)");
		questmark.GetComponent<Image>().overrideSprite = greenMarkSprite;
		UpdateQuestmark();
	}

	/// <summary>
	/// Clears the references, hides the cursor's item display and resets the shared selected flag
	/// before destroying the window.
	/// </summary>
	public void DestroyQuest()
	{	
		hint = null;
		questItem = null;
		if (GamepadCursor.Instance != null)
    		GamepadCursor.Instance.ShowInventoryItem(false, false);
		
		selected = false;
		SoundManager.Instance.PlayAudioFile("task_complete");
		Destroy(gameObject);
	}

	/// <summary>
	/// Maps four Color constants to fixed tints and ignores any other color. Red gives orange
	/// unless the glass already has the yellow collected tint, so a collected window keeps its
	/// yellow.
	/// </summary>
	public void SetColor(Color color)
	{
		if(color == Color.red)
		{
			if(glass.color != new Color32(223, 255, 72, 255))
			{
				glass.color = new Color32(255, 96, 0, 255);
			}
			else
			{
				return;
			}
		}
		else if(color == Color.blue)
		{
			glass.color = new Color32(116, 255, 255, 255);
		}
		else if(color == Color.yellow)
		{
			glass.color = new Color32(223, 255, 72, 255);
		}
		else if(color == Color.grey)
		{
			glass.color = new Color32(206, 206, 206, 255);
		}
	}

	/// <summary>
	/// When collected, "MakeBigger" follows "ShowHint", so the item grows with the hint and shrinks
	/// when it hides.
	/// </summary>
	public void ShowHint(bool status)
	{
		if(hintAvaliable)
		{
			if(status)
			{
				anim.SetBool("ShowHint", true);
				if(collected)
				{
					anim.SetBool("MakeBigger", true);
				}
			}
			else
			{
				anim.SetBool("ShowHint", false);
				if(collected)
				{
					anim.SetBool("MakeBigger", false);
				}
			}
		}
	}

	public void PlayHintSound()
	{
		SoundManager.Instance.PlayAudioFile("task_help");
	}

	IEnumerator ShowHintWithTime()
	{
		yield return new WaitForSeconds(3f);
		anim.SetBool("ShowHint", false);
	}

	IEnumerator HideHintWithTime()
	{
		yield return new WaitForSeconds(3f);
		anim.SetBool("ShowHint", false);
	}
}
