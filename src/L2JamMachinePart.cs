/*
 * Click handler for a machine part. Once Q214 is done, it hides both cursors, unlocks two
 * achievements, hides its own Image and moves the location camera to position 3. One second later
 * it moves the camera to position 4 and loads the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L2JamMachinePart : MonoBehaviour
{
	public void TakePart()
	{
		if (ProfileManager.Instance.loc02States.Q214Done == true)
		{
			CursorManager.Instance.HideCursor(true);
			GamepadCursor.Instance.HideGamepadCursor(true, true);

			AchievementManager.Instance.UnlockAchievement("ACH_08");
			AchievementManager.Instance.UnlockAchievement("ACH_09");
			GetComponent<Image>().enabled = false;
			Loc02SmoothCamera2D.Instance.ChangeLocation(3);
			StartCoroutine(WaitThenD());
		}
	}

	IEnumerator WaitThenD()
	{
		yield return new WaitForSeconds(1);
		Loc02SmoothCamera2D.Instance.ChangeLocation(4);
        GameManager.Instance.LoadNextLevel();
	}
}
