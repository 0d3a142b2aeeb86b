/*
 * Plays Loc04 from entry at the control panel through its quests to the bug's hand-over that ends
 * the level, then boots a new run on the same save folder and checks that the station comes back
 * as it was left. The static helpers act as a player would: Give invokes a quest giver's button,
 * Use drops an inventory item on a named slot, Open shows a hidden panel and runs one frame, and
 * Played reads the effects source's record of sounds. After each step the test asserts quest
 * states, shown objects, sounds or camera areas. The steps must keep this order, because later
 * asserts rely on the state that earlier steps left.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L04StoryTests : GameTest
{
    /// <summary>
    /// Both properties look the singleton up on every use instead of caching it.
    /// </summary>
    static Loc04States States => ProfileManager.Instance.loc04States;
    static Journal J => Journal.Instance;
    /// <summary>
    /// Invokes the Button's listeners directly, as a click would; it throws if the named object has
    /// no Button.
    /// </summary>
    static void Give(string giver) => LocationScene.Named(giver).GetComponent<Button>().onClick.Invoke();
    static void Use(string item, string slot) => LocationScene.Drop(item, LocationScene.Named(slot));
    /// <summary>
    /// The frame after ShowSublocByName lets the shown panel settle before the next step takes an
    /// item from it.
    /// </summary>
    static void Open(string panel) { Loc04HiddenPanelsManager.Instance.ShowSublocByName(panel); Engine.Frame(); }
    static bool Played(string sound) => SoundManager.Instance.effectsSource.played.Contains(sound);

    [Fact]
    public void L04_Q_StationFromTheEngineToTheBugsMachinePartThenRestored()
    {
        L04Scene.Enter(L04Scene.Story, L04Scene.ControlPanel);
        // Q404 is taken on entry; RunUntil polls for up to 2 seconds and returns false on timeout,
        // which fails the test.
        Assert.True(GameHost.RunUntil(() => J.GetQuestTakenStatusByID("Q404"), 2f));
        Loc04Camera camera = Loc04Camera.Instance;
        camera.Swipe("left");
        Assert.Equal("AreaA", camera.currentArea);   // area B stays shut until the engine runs

        L04Scene.Take("ci_engine_lever", "ci_engine_cover");
        // The cover is the wrong item for the fan's slot, so the wrong-use sound plays and the
        // cover stays in the inventory for the engine.
        Use("ci_engine_cover", "Q401_FanPlace");
        Assert.True(Played("task_item_use_wrong"));
        // The engine takes two items; with the lever and then the cover, Q404 is done and Q405 is
        // taken.
        Use("ci_engine_lever", "Q404_Engine");
        Use("ci_engine_cover", "Q404_Engine");
        Assert.True(J.GetQuestDoneStatusByID("Q404") && J.GetQuestTakenStatusByID("Q405"));
        // Pulling the lever finishes Q405, shows the A-to-B entrance and moves the camera, so
        // currentArea becomes AreaB and the saved CameraArea becomes 2.
        Loc04Engine.Instance.lever.GetComponent<Button>().onClick.Invoke();
        Assert.True(States.Q405Done && camera.entranceAtoB.activeSelf);
        Assert.Equal(("AreaB", 2), (camera.currentArea, States.CameraArea));

        Give("Q401_FanPlace");
        Open("aBurrel");
        // The drawer's sound must be absent here and played once aDrawer opens further on, so each
        // panel plays its own sound.
        Assert.True(Played("loc04_open_hp_a_burrel") && !Played("loc04_open_hp_a_drawer"));
        L04Scene.Take("ci_fan");
        Loc04HiddenPanelsManager.Instance.HideTargetPanel();
        Use("ci_fan", "Q401_FanPlace");
        Assert.True(Loc04Fan.Instance.body.activeSelf);
        Give("Q403_RWSign");
        Open("bCupboard");
        L04Scene.Take("ci_sign_battery");
        // The sign takes two items on two slot names, the battery on Q403_RWSign and then the
        // diode on Q403_2_RWSign, after which its lamps show and Q413 is taken.
        Use("ci_sign_battery", "Q403_RWSign");
        L04Scene.Take("ci_lamp_diode");
        Use("ci_lamp_diode", "Q403_2_RWSign");
        Assert.True(Loc04RailwayStationEntrance.Instance.lamps.activeSelf && J.GetQuestTakenStatusByID("Q413"));

        Loc04Engine.Instance.lever.GetComponent<Button>().onClick.Invoke();   // the lit sign drops the fan blades
        Assert.True(States.Q413Done);
        Engine.Frame();
        L04Scene.Take("ci_fan_blades");
        // The fan works the same way: blades on Q402_Fan, then the cable on Q402_2_Fan; the wind
        // particles and Q402_2Done show it running.
        Use("ci_fan_blades", "Q402_Fan");
        Open("cBox");
        L04Scene.Take("ci_cable");
        Use("ci_cable", "Q402_2_Fan");
        Assert.True(Loc04Fan.Instance.windParticles.activeSelf && States.Q402_2Done);
        Engine.Frame();
        Give("Q410_Ballons");
        L04Scene.Take("ci_scissors");
        Use("ci_scissors", "Q410_Ballons");
        // Cutting the balloons must fire the animator's Fly trigger exactly once.
        Assert.Equal(1, Loc04Ballons.Instance.GetComponent<Animator>().GetTriggerCount("Fly"));

        Give("Q408_StaffDoor");
        Open("bCase");
        L04Scene.Take("ci_terminal_card");
        Use("ci_terminal_card", "Q408_StaffDoor");
        Assert.True(Loc04StaffDoor.Instance.opened.activeSelf);
        Open("cCase");
        L04Scene.Take("ci_floor", "ci_lamp_signal");
        Use("ci_floor", "Q409_Floor");
        Use("ci_lamp_signal", "Q411_SignalPanel");
        Assert.True(Loc04Floor.Instance.pileOfParts.activeSelf && Loc04SignalPanel.Instance.mgPointer.activeSelf);

        // Floor mini-game, skipped once its skip button shows; the signal mini-game, solved.
        Loc04Floor.Instance.pileOfParts.GetComponent<Button>().onClick.Invoke();
        LocationScene.SkipOpenMiniGame();
        Assert.True(States.mg02Done && Loc04Floor.Instance.fixedFloor.activeSelf);
        // One mini-game has been skipped so far, so the stored skip counter reads 1.
        Assert.Equal(1, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgSkipStatName));
        Loc04SignalPanel.Instance.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        L04Scene.SolveMG3();
        Engine.Frame();

        L04Scene.Take("ci_ticket_bucket");
        Use("ci_ticket_bucket", "Q417_VacuumCleaner");
        Engine.Frame();
        L04Scene.Take("ci_bug_ticket");
        Use("ci_bug_ticket", "Q418_SignalPanel");
        // The ticket on Q418 sets the saved camera area to 4; the right and then left swipes that
        // follow must end on AreaD.
        Assert.Equal(4, States.CameraArea);
        camera.Swipe("right");
        camera.Swipe("left");
        Assert.Equal("AreaD", camera.currentArea);

        Give("Q407_BlueSafe");
        Open("cCase");
        L04Scene.Take("ci_keys");
        Use("ci_keys", "Q407_BlueSafe");
        Assert.True(Loc04BlueSafeDoor.Instance.doorOpened.activeSelf);
        Give("Q406_CoffeeMachine");
        Open("aDrawer");
        Assert.True(Played("loc04_open_hp_a_drawer"));
        L04Scene.Take("ci_coin");
        Use("ci_coin", "Q406_CoffeeMachine");
        Engine.Frame();
        L04Scene.Take("ci_coffee");
        Loc04TicketWindow.Instance.button.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        Use("ci_coffee", "Q412_Bug");
        // Q412 ends with the bug's item showing and ACH_13 awarded.
        Assert.True(Loc04Bug.Instance.item.activeSelf && AchievementManager.Instance.achievements.Contains("ACH_13"));

        Open("dBag");
        L04Scene.Take("ci_jalousie");
        Use("ci_jalousie", "Q414_Jalousie");
        Open("dBucket");
        L04Scene.Take("ci_mixture");
        Use("ci_mixture", "Q415_FirstAid");
        L04Scene.Take("ci_bandage");
        Use("ci_bandage", "Q415_2_FirstAid");
        Give("Q416_FireStation");
        L04Scene.Take("ci_fire_ex", "ci_fire_hook");
        Use("ci_fire_ex", "Q416_FireStation");
        Use("ci_fire_hook", "Q416_FireStation");
        Assert.True(States.jalousie && States.firstAid && States.firestation);
        Loc04NavigationPanel.Instance.navigationPanel.onClick.Invoke();
        L04Scene.SolveMG4();
        // SolveMG4 wins the navigation mini-game; then every control-panel glass shows, Q419 is
        // taken and the panel's Appear trigger has fired exactly once.
        Assert.True(Loc04ControlPanel.Instance.glass.All(g => g.activeSelf) && J.GetQuestTakenStatusByID("Q419"));
        Assert.Equal(1, Loc04ControlPanel.Instance.GetComponent<Animator>().GetTriggerCount("Appear"));

        // The bug hands over its machine part (its animation's event), and the level ends.
        Open("bBugWindow");
        Loc04Bug.Instance.BackToIdle();
        Assert.Contains("ACH_14", AchievementManager.Instance.achievements);
        // The level hands over to the Chapter scene within 4 seconds, and the profile's saved
        // scene has moved on to Loc05.
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter", 4f));
        Assert.Equal("Loc05", ProfileManager.Instance.GetScene());
        // The machine part has been handed over, so it must no longer be in the inventory.
        Assert.True(States.Q419Done && J.GetQuestDoneStatusByID("Q419") && !Inventory.Instance.isInventoryContainsItem("ci_bug_machine_part"));
        // Any exception recorded in Debug.exceptions during the play-through fails the test.
        Assert.Empty(Debug.exceptions);

        // A new run of the game, back into Loc04: the station is as it was left.
        GameHost.Boot(saveFolder);
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        ProfileManager.Instance.ChangeCurrentProfileByName(ProfileManager.Instance.profiles[0].GetName());   // as its save slot does
        L04Scene.Enter(L04Scene.Story, L04Scene.ControlPanel);
        // Entry resumes in area D, the area saved last, with that area's ambient music.
        Assert.Equal(("AreaD", "loc04_area_D_ambient"), (Loc04Camera.Instance.currentArea, SoundManager.Instance.GetBackgroundMusicName()));
        Assert.True(J.GetQuestDoneStatusByID("Q418") && Loc04Camera.Instance.entranceAtoB.activeSelf && Loc04Engine.Instance.cover.activeSelf);
        // After loading, each of these slots carries the name of its last stage, the _2 name or
        // Q418_SignalPanel, not its first name.
        Assert.Equal(("Q402_2_Fan", "Q403_2_RWSign", "Q415_2_FirstAid", "Q418_SignalPanel"), (Loc04Fan.Instance.body.name, Loc04RailwayStationEntrance.Instance.slot.name, Loc04FirstAid.Instance.firstAid.name, Loc04SignalPanel.Instance.name));
        Assert.True(Loc04Fan.Instance.windParticles.activeSelf && Loc04StaffDoor.Instance.opened.activeSelf && Loc04BlueSafeDoor.Instance.doorOpened.activeSelf);
        Assert.True(Loc04Floor.Instance.fixedFloor.activeSelf && Loc04Jalousie.Instance.jalousieFixed.activeSelf && Loc04FireStation.Instance.hook.activeSelf);
        Assert.True(Loc04NavigationPanel.Instance.navigationPanelDone.activeSelf && Loc04ControlPanel.Instance.glass.All(g => g.activeSelf));
        Assert.False(Loc04PaperShip.Instance.scissors || Loc04Fan.Instance.fanBlades);   // picked up before
    }
}
