/*
 * Keeps a stack of enabled GamepadUIControlManager panels and forwards GamepadCursor's menu steps
 * to the newest one.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamepadUIControls : MonoBehaviour
{
    public static GamepadUIControls Instance;

    private List<GamepadUIControlManager> gamepadUIControls = new List<GamepadUIControlManager>();

    private GamepadUIControlManager activeGamepadUIControlManager;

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

    public void AddUIControl(GamepadUIControlManager gamepadUiControlManager)
    {
        activeGamepadUIControlManager = gamepadUiControlManager;
        gamepadUIControls.Add(gamepadUiControlManager);
        activeGamepadUIControlManager.SelectFirst();
    }

    public void RemoveUIControl()
    {
        // Removes the newest entry and reselects the panel below it. On an empty list RemoveAt(-1)
        // throws, so every call must follow an AddUIControl.
        gamepadUIControls.RemoveAt(gamepadUIControls.Count - 1);

        if (gamepadUIControls.Count > 0)
        {
            activeGamepadUIControlManager = gamepadUIControls[gamepadUIControls.Count - 1];
            activeGamepadUIControlManager.SelectFirst();
        }

    }

    public void MoveUp(bool value)
    {
        activeGamepadUIControlManager.MoveUp(value);
    }

    public void MoveLeft(bool value)
    {
        activeGamepadUIControlManager.MoveLeft(value);
    }
}
