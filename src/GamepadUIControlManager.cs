/*
 * Handles gamepad menu navigation for one panel. While enabled, it registers with
 * GamepadUIControls, which forwards stick steps to it. Up and down cycle through leftList with
 * wrap-around and highlight the first child Text of the selected entry. Left and right change the
 * language on the entry named "language_label" or step a Slider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamepadUIControlManager : MonoBehaviour
{
    public List<GameObject> leftList = new List<GameObject>();
    private int leftListIndex;
    private GameObject selectedGO;
    private Color lastColor;

    private void OnEnable()
    {
        // Enabling makes this the active manager and selects the entry at leftListIndex, which
        // keeps its old value when the panel is enabled again.
        GamepadUIControls.Instance.AddUIControl(this);
    }

    private void OnDisable()
    {
        // Removal pops the most recently added manager, so panels must be disabled in the reverse
        // order they were enabled.
        GamepadUIControls.Instance.RemoveUIControl();
    }

    private void Select(GameObject go)
    {
        // The previous entry's text colour is restored before the new one turns white, so only one
        // label is highlighted at a time.
        if (selectedGO != null && selectedGO.transform.childCount > 0 && selectedGO.transform.GetChild(0).GetComponent<Text>() != null)
        {
            selectedGO.transform.GetChild(0).GetComponent<Text>().color = lastColor;
        }

        selectedGO = go;

        GamepadCursor.Instance.SetCursorTarget(go.transform);

        if (go.transform.childCount > 0 && go.transform.GetChild(0).GetComponent<Text>() != null)
        {
            lastColor = go.transform.GetChild(0).GetComponent<Text>().color;
            go.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        if(OptionsPanel.Instance != null)
        {
            OptionsPanel.Instance.ShowSliderPS(go.name);
        }
    }

    public void SelectFirst()
    {
        Select(leftList[leftListIndex]);
    }

    public void MoveUp(bool value)
    {
        SelectButtonInList(leftList, value);
    }

    private void SelectButtonInList(List<GameObject> list, bool up)
    {
        if (up)
        {
            if (leftListIndex > 0)
            {
                leftListIndex--;
            }
            else
            {
                // The index wraps: with 3 entries, up from 0 goes to 2 and down from 2 goes to 0.
                leftListIndex = list.Count - 1;
            }
        }
        else
        {
            if (leftListIndex < list.Count - 1)
            {
                leftListIndex++;
            }
            else
            {
                leftListIndex = 0;
            }
        }
        Select(list[leftListIndex]);
    }

    public void MoveLeft(bool value)
    {
        if(selectedGO != null)
        {
            if(selectedGO.name == "language_label")
            {
                if (value)
                {
                    LocalizationManager.Instance.PreviousLanguage();
                }
                else
                {
                    LocalizationManager.Instance.NextLanguage();
                }
            }
            if(selectedGO.GetComponent<Slider>() != null)
            {
                ChangeSliderValue(selectedGO.GetComponent<Slider>(), value);
            }
        }
    }

    public void ChangeSliderValue(Slider slider,bool left)
    {
        if (left)
        {
            // Each step moves the slider by 0.1, and the Slider keeps the value within its own
            // range.
            slider.value -= 0.1f;
        }
        else
        {
            slider.value += 0.1f;
        }
    }
}
