using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint mini-game window. While it is open, GameManager's mini-game status is set.
/// </summary>
public class HintMG : MonoBehaviour {
	public static HintMG Instance;

	private Button closeButton;

	public bool status;

	private void Awake() {
		if (Instance == null) {
			Instance = this;
		} else {
			Destroy(gameObject);
		}
	}

	private void OnEnable () {
		GameManager.Instance.SetMGStatus(true);
	}

	private void Start () {
		// A child named "CloseTexture" with a Button is required; without it, Find returns null
		// and this line throws.
		closeButton = transform.Find ("CloseTexture").GetComponent<Button> ();
		closeButton.onClick.AddListener (() => {
			DestroyMG();
		});
	}

	public void WinGame () {
		SoundManager.Instance.PlayAudioFile ("hint_win");
		status = true;
		StartCoroutine (Wait ());
	}

	/// <summary>
	/// The one-second delay lets the win sound play before the window closes and the hint is
	/// created.
	/// </summary>
	IEnumerator Wait () {
		yield return new WaitForSeconds (1);
		SoundManager.Instance.PlayAudioFile ("close_mg");
		DestroyMG ();
	}

	public void DestroyMG () {
		HintManager.Instance.ActivateHintButton(true);
		GameManager.Instance.SetMGStatus (false);
		// The hint is created and the board rebuilt only after a win, also when the window is
		// closed during the win's wait; status is cleared first so that a second close does not
		// do it again.
		if (status) {
			status = false;
			HintManager.Instance.CreateHint ();
			HintMGFields.Instance.Create ();
		}
		HUD.Instance.ShowHintMg (false);
	}
}
