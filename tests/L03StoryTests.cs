/*
 * Plays Loc03's whole story in one test: it collects items, drops them on quest slots, and checks
 * journal and state flags after each step. The four mini-games are opened and skipped through
 * Skip, which also checks that the manager's active game is cleared. It then leaves through
 * LocationScene.LeaveAndComeBack, checks that saved progress is restored, finishes with the fuel,
 * and ends in the Chapter scene with Loc04 saved.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L03StoryTests : GameTest
{
    static GameObject O(string name) => L03Scene.O[name];
    static bool Done(string id) => Journal.Instance.GetQuestDoneStatusByID(id);
    static bool Taken(string id) => Journal.Instance.GetQuestTakenStatusByID(id);

    static void Use(string item, string slot)
    {
        // The slot is looked up in L03Scene.O, so it must be one of the names Content built.
        LocationScene.Drop(item, O(slot));
    }

    /// <summary>Waits out the skip timer of the open mini-game, skips it and lets it close.</summary>
    static void Skip()
    {
        LocationScene.SkipOpenMiniGame();
        // activeMG must be null once the skipped game has closed, so a mini-game that stays open
        // fails here.
        Assert.True(Loc03MGManager.Instance.activeMG == null);
    }

    [Fact]
    public void L03_Q_FromTheCleatThroughEveryQuestToTheLevelEndWithARevisit()
    {
        L03Scene.Enter();
        Loc03States s = ProfileManager.Instance.loc03States;
        // Polls for up to 2 seconds until Q301 is taken.
        Assert.True(GameHost.RunUntil(() => Taken("Q301"), 2f));
        Assert.True(Taken("Q309"));   // the computer screen asks for fuel at once
        L03Scene.Collect("ci_cleat");
        Use("ci_cleat", "Q301_TrafficLights");
        Assert.True(Done("Q301") && s.Q301Done && Taken("Q302") && L3TrafficLights.Instance.yellowLamp.activeSelf);

        L03Scene.Collect("ci_lamp_red", "ci_lamp_green");
        Use("ci_lamp_red", "Q302_TrafficLights");
        // One lamp is not enough; Q302 is only done after both lamps are used.
        Assert.False(Done("Q302"));
        Use("ci_lamp_green", "Q302_TrafficLights");
        Assert.True(Done("Q302") && Taken("Q304"));

        L03Scene.Collect("ci_metal_wheel", "ci_belt");
        // A wrong drop must play the wrong-use sound and leave the wheel in the inventory.
        Use("ci_metal_wheel", "Q303_Bridge");   // the wrong slot
        Assert.Contains("task_item_use_wrong", SoundManager.Instance.effectsSource.played);
        Assert.NotNull(LocationScene.Item("ci_metal_wheel"));
        Use("ci_metal_wheel", "Q304_LiftingMachine");
        Use("ci_belt", "Q304_LiftingMachine");
        Assert.True(Done("Q304") && s.rope && s.wheels && Taken("Q303"));

        L03Scene.Collect("ci_plank");
        Use("ci_plank", "Q303_Bridge");
        Assert.True(Done("Q303") && Taken("Q313") && O("Q313_Bridge").activeSelf);
        L03Scene.Collect("ci_bridge_nail");
        Use("ci_bridge_nail", "Q313_Bridge");
        Assert.True(Done("Q313") && Taken("Q305") && Loc03HouseDoor.Instance.mgPointer.activeSelf);
        // Once Q313 is done, the fixed bridge's Slot component must be gone.
        Assert.Null(O("Q313_Bridge").GetComponent<Slot>());

        // The house door's keypad, skipped: the door opens onto area B.
        Loc03HouseDoor.Instance.button.onClick.Invoke();
        Skip();
        Assert.True(s.mg01Done && Done("Q305") && Taken("Q306"));
        // Skipping the keypad moves the camera to area 2, area B.
        Assert.Equal(2, s.CameraArea);
        Assert.NotNull(Loc03HouseDoor.Instance.button.GetComponent<CursorTransitionChanger>());

        O("Q311_Barometr").GetComponent<Button>().onClick.Invoke();
        Assert.True(Taken("Q311"));
        L03Scene.Collect("ci_weather");
        Use("ci_weather", "Q311_Barometr");
        Assert.True(Done("Q311") && Taken("Q314"));

        // The weather station's tiles, skipped: its spiral key opens the small cupboard.
        Loc03WeatherStation.Instance.ShowMG();
        Skip();
        Assert.True(s.mg04Done && !Loc03WeatherStation.Instance.gameObject.activeSelf);
        Use("ci_spiral_key", "Q312_Cupboard");
        Assert.True(Done("Q312") && s.cupboardDoor);
        Loc03BSmallCupboard.Instance.Open();
        Assert.True(Loc03HiddenPanelsManager.Instance.bSCupboard.activeSelf && Loc03BSmallCupboard.Instance.open.activeSelf);
        Loc03HiddenPanelsManager.Instance.HideTargetPanel();
        Assert.False(Loc03HiddenPanelsManager.Instance.bSCupboard.activeSelf);

        // The camera moves to area 3 before the clock's quest is taken.
        Loc03Camera.Instance.ChangeLocation(3);
        O("Q310_Clock").GetComponent<Button>().onClick.Invoke();
        L03Scene.Collect("ci_hammer");
        Use("ci_hammer", "Q310_Clock");
        Assert.True(Done("Q310") && !L3Clock.Instance.clockSound);
        L03Scene.Collect("ci_barometer_arrow");
        Use("ci_barometer_arrow", "Q311_Barometr");
        Assert.True(Done("Q314") && s.barometr && L3Barometr.Instance.arrowGO.activeSelf);

        L03Scene.Collect("ci_plastic");
        Use("ci_plastic", "Q306_CapsuleDoor");
        Assert.True(Done("Q306") && Taken("Q315"));
        // Once Q306 is done, the same capsule door object is renamed to Q315.
        Assert.Equal("Q315_CapsuleDoor", Loc03Capsule.Instance.capsuleDoor.name);
        O("Q307_Map").GetComponent<Button>().onClick.Invoke();
        L03Scene.Collect("ci_map");
        Use("ci_map", "Q307_Map");
        Assert.True(Done("Q307") && Loc03Map.Instance.glue.activeSelf);
        L03Scene.Collect("ci_glue");
        Use("ci_glue", "Q306_CapsuleDoor");
        Assert.True(Done("Q315") && Loc03Capsule.Instance.mgPointer.activeSelf);

        // The capsule's slide puzzle, skipped: the helmet completes the costume.
        Loc03Capsule.Instance.ShowMG();
        Skip();
        Assert.True(s.mg03Done && Taken("Q308") && Loc03Capsule.Instance.capsuleDoor == null);
        L03Scene.Collect("ci_helmet");
        Use("ci_helmet", "Q308_Costume");
        Assert.True(Done("Q308") && s.costume && L3Costume.Instance.costumeD.activeSelf);

        Loc03Hatch.Instance.toD();
        Assert.Equal(4, s.CameraArea);
        Assert.Equal("loc03_area_D_ambient", SoundManager.Instance.GetBackgroundMusicName());
        Loc03ControlPanel.Instance.ShowMG();
        Skip();
        Assert.True(s.mg05Done && s.controlPanel);
        // Four Skip calls (keypad, tiles, slide puzzle, control panel) leave the skip statistic at
        // 4.
        Assert.Equal(4, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgSkipStatName));
        L03Scene.Collect("ci_fuel");

        // Leave through the pause panel and come back: the saved state is restored.
        LocationScene.LeaveAndComeBack("Loc03");
        // Reloaded after the revisit, so the checks below read the restored state object rather
        // than the earlier reference.
        s = ProfileManager.Instance.loc03States;
        Assert.True(s.Q308Done && Done("Q308"));
        Assert.Equal(Loc03Camera.Instance.target_AreaD, Loc03Camera.Instance.target);
        Assert.True(L3TrafficLights.Instance.yellowLamp.activeSelf && L3Costume.Instance.costumeD.activeSelf && L3Barometr.Instance.arrowGO.activeSelf);
        Assert.False(L3Bridge.Instance.brokenBridge.activeSelf || Loc03WeatherStation.Instance.gameObject.activeSelf);
        Assert.True(L3Bridge.Instance.fixedBridge.activeSelf && Loc03Capsule.Instance.capsuleDoor == null);
        Assert.NotNull(Loc03HouseDoor.Instance.button.GetComponent<CursorTransitionChanger>());
        // A collected scene item is not rebuilt as a live object after reload; the uncollected
        // fuel is still in the inventory.
        Assert.True(O("ci_cleat") == null && LocationScene.Item("ci_fuel") != null);
        Assert.False(Loc03Manager.Instance.engineStatus);

        // Runs 1.5 seconds first; only after that wait can the fuel be used on the engine.
        Engine.RunSeconds(1.5f, 0.25f);   // the saved windows unblock
        Use("ci_fuel", "Q309_Engine");
        Assert.True(Done("Q309") && s.engine);
        Assert.Contains("ACH_11", AchievementManager.Instance.achievements);
        // 7.2 seconds are enough for the level end to load the Chapter scene with Loc04 saved as
        // the next scene.
        Engine.RunSeconds(7.2f, 0.2f);
        Assert.Equal("Chapter", SceneManager.GetActiveScene().name);
        Assert.Equal("Loc04", ProfileManager.Instance.GetScene());
    }
}
