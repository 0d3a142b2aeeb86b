/*
 * One berry cell of the HintMG board. Reset moves it to the given sibling index, names it by that
 * index and makes it transparent and neutral. SetActiveType makes it visible with the berrie
 * sprite and marks it active.
 */
using UnityEngine.UI;
using UnityEngine;

public class HintMGBerrie : MonoBehaviour {
	[SerializeField]
	private string berrieType = "neutral";

	public void Reset (int value) {
		gameObject.transform.SetSiblingIndex(value);
  		berrieType = "neutral";
		this.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/HintMG/berrie");
		this.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		this.gameObject.name = value + " Empty";
	}

	public void SetActiveType () {
		berrieType = "active";
		this.GetComponent<Image> ().overrideSprite = Resources.Load<Sprite>("MiniGames/Objects/HintMG/berrie");
		this.GetComponent<Image> ().color = new Color (255, 255, 255, 255);
		this.gameObject.name += "---berrie;";
	}

	public string GetFieldType () {
		return berrieType;
	}
}
