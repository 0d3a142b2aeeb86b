/*
 * One cell of the HintMG board, with a state string read through GetFieldType. Reset places it at
 * the given sibling index as neutral with the empty sprite. SetActiveType shows the slot sprite,
 * and SetBlockedType changes only the state and the name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintMGField : MonoBehaviour {
  	[SerializeField]
	private string fieldType = "neutral";

  	public void Reset (int value) {
		gameObject.transform.SetSiblingIndex(value);
  		fieldType = "neutral";
		this.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/HintMG/hint_empty");
		this.gameObject.name = value + " Empty";
  	}

	public void SetActiveType () {
		fieldType = "active";
		this.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/HintMG/berrie_slot");
		this.gameObject.name += "----slot";
	}

	public void SetBlockedType () {
		fieldType = "blocked";
		this.gameObject.name += " BLOCKED";
	}

	public string GetFieldType () {
		return fieldType;
	}
}
