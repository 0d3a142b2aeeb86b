/*
 * Plays Loc05 from entry to the robot girl's heart, area A first, then B, then C and D. Each step
 * asserts quest flags, journal status, the camera area, music or achievements. Items are picked up
 * with a click and dropped on slots looked up by name in L05Scene.Named, and every mini-game is
 * skipped. Midway, the test leaves to the menu and comes back to check the saved state, then
 * finishes the level.
 */
using System;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L05StoryTests : GameTest
{
    /// <summary>
    /// Throws KeyNotFoundException for a name that Build never registered.
    /// </summary>
    static GameObject N(string name) => L05Scene.Named[name];

    /// <summary>Picks the item up in the scene, then drops it from the inventory on the slot.</summary>
    static void Use(string item, GameObject slot)
    {
        Engine.Click(N(item));
        // Waits 1.2 s in 0.1 s steps after the pick-up click before the drop.
        Engine.RunSeconds(1.2f, 0.1f);
        LocationScene.Drop(item, slot);
    }

    /// <summary>Opens a mini-game, waits for the skip button and presses it; the game closes.</summary>
    static void Skip(Action open)
    {
        open();
        LocationScene.SkipOpenMiniGame();
    }

    [Fact]
    public void L05_Q_FairFromTheKeyToTheRobotGirlsHeartThenRestored()
    {
        // Prefabs runs first, so the mini-games opened later can load.
        L05Scene.Prefabs();
        LocationScene.Enter("Loc05", L05Scene.Build);
        Journal j = Journal.Instance;
        Loc05States s = ProfileManager.Instance.loc05States;
        Loc05Camera cam = Loc05Camera.Instance;
        Assert.True(GameHost.RunUntil(() => j.GetQuestTakenStatusByID("Q501"), 2f));
        Assert.Equal("loc05_background_music", SoundManager.Instance.gameplaySource.clip.name);

        // Area A: the picture, the chest, the sphinx and its puzzle, the door.
        N("Q502_Picture").GetComponent<Button>().onClick.Invoke();
        // The worm goes first to the sphinx, the wrong slot, so the wrong-use sound plays, Q502
        // stays open and the worm is still held for the picture.
        Engine.Click(N("ci_worm"));
        Engine.RunSeconds(1.2f, 0.1f);
        LocationScene.Drop("ci_worm", N("Q503_Sphinx"));
        Assert.Contains("task_item_use_wrong", SoundManager.Instance.effectsSource.played);
        Assert.False(j.GetQuestDoneStatusByID("Q502"));
        LocationScene.Drop("ci_worm", N("Q502_Picture"));
        Assert.True(s.Q502Done && Loc05Picture.Instance.worm.activeSelf && j.GetQuestTakenStatusByID("Q503"));
        // Showing the chest switches to the hidden-panel track; hiding it brings back area A's
        // ambient.
        Loc05HiddenPanelsManager.Instance.ShowAChest();
        Engine.Frame();
        Assert.Equal("hidden_panels_background", SoundManager.Instance.GetBackgroundMusicName());
        Use("ci_gem", N("Q503_Sphinx"));
        Loc05HiddenPanelsManager.Instance.HideTargetPanel();
        Assert.Equal("loc05_area_A_ambient", SoundManager.Instance.GetBackgroundMusicName());
        Assert.True(Loc05Sphinx.Instance.gems.activeSelf && s.Q503Done);
        Skip(() => Loc05Sphinx.Instance.GetComponent<Button>().onClick.Invoke());
        Assert.True(s.mg01Done && Loc05Sphinx.Instance.key.activeSelf);
        cam.Swipe("left");
        // The camera area stays 0 while the door is shut; the key opens it and moves to 2, a right
        // swipe gives 1 and the door's click returns to 2.
        Assert.Equal(0, s.CameraArea);   // the door is still shut
        Use("ci_5_key", N("Q501_Door"));
        Assert.True(s.Q501Done && j.GetQuestTakenStatusByID("Q504") && j.GetQuestTakenStatusByID("Q508"));
        Assert.Equal(2, s.CameraArea);
        cam.Swipe("right");
        Assert.Equal(1, s.CameraArea);
        Loc05AreaADoor.Instance.door.onClick.Invoke();
        Assert.Equal(2, s.CameraArea);

        // Area B: the toy and its towers, the fortune teller, the bandit, the lift.
        Use("ci_toy_hand", N("Q508_Toy"));
        Skip(() => Loc05Toy.Instance.mgButton.GetComponent<Button>().onClick.Invoke());
        Assert.True(s.mg02Done && j.GetQuestTakenStatusByID("Q507"));
        Use("ci_magic_ball", N("Q507_FortuneTeller"));
        Use("ci_5_coin", N("Q509_FortuneTeller"));
        Use("ci_block", Loc05Lift.Instance.lift);
        Assert.True(s.Q507Done && s.Q509Done && s.Q504Done && Loc05Lift.Instance.block.activeSelf);
        N("Q505_Bandit").GetComponent<Button>().onClick.Invoke();
        Use("ci_seven", N("Q505_Bandit"));
        // The seven renames the bandit's slot to its second stage, and the lever then goes on that
        // same object.
        Assert.Equal("Q505_2_Bandit", N("Q505_Bandit").name);
        cam.Swipe("down");
        // The down swipe stays in 2 until the card is used on the lift, which moves the camera to
        // 3; each lift click after that toggles between 3 and 2.
        Assert.Equal(2, s.CameraArea);   // the lift has no card yet
        Use("ci_5_lever", N("Q505_Bandit"));
        Assert.True(s.Q505_2Done && Loc05Bandit.Instance.curtainOpened.activeSelf);
        Assert.Contains("ACH_15", AchievementManager.Instance.achievements);
        Use("ci_5_card", Loc05Lift.Instance.lift);
        Assert.True(s.Q506Done && Loc05Lift.Instance.greenB.activeSelf && j.GetQuestTakenStatusByID("Q514"));
        Assert.Equal(3, s.CameraArea);
        var liftButton = Loc05Lift.Instance.lift.GetComponent<Button>();
        liftButton.onClick.Invoke();
        Assert.Equal(2, s.CameraArea);
        liftButton.onClick.Invoke();
        Assert.Equal(3, s.CameraArea);
        cam.Swipe("up");
        Assert.Equal(2, s.CameraArea);
        cam.Swipe("down");
        Assert.Equal(3, s.CameraArea);

        // Areas C and D: notes, capsule lock, energy panel, robots, bug, lamps, jukebox.
        Use("ci_note", N("Q514_Notes"));
        Skip(() => Loc05TinyDancer.Instance.capsule.GetComponent<Button>().onClick.Invoke());
        Assert.True(s.mg05Done && !Loc05TinyDancer.Instance.capsule.activeSelf);
        Skip(() => Loc05EnergyContainers.Instance.panel.onClick.Invoke());
        // Winning the energy mini-game takes Q512 and Q515.
        Assert.True(s.mg04Done && j.GetQuestTakenStatusByID("Q512") && j.GetQuestTakenStatusByID("Q515"));
        cam.Swipe("right");
        Assert.Equal(4, s.CameraArea);
        Use("ci_robot_hand", N("Q512_RobotMan"));
        Use("ci_tiny_dancer", N("Q512_RobotMan"));
        Assert.True(s.Q513Done && Loc05RobotMan.Instance.tinyDancer.activeSelf);
        Use("ci_5_rope", N("Q515_Bug"));
        Loc05HiddenPanelsManager.Instance.ShowSublocByName("dCupboard");
        Engine.Frame();
        Use("ci_5_lamp", N("Q516_Lamps"));
        Loc05HiddenPanelsManager.Instance.HideTargetPanel();
        Assert.True(s.bug && s.tinyDancer && s.lamps && j.GetQuestTakenStatusByID("Q510"));
        // The red container reads full once the bug, the dancer and the lamps are done.
        Assert.Equal(1f, Loc05EnergyContainers.Instance.redFill.fillAmount);
        Loc05RobotGirl.Instance.lever.onClick.Invoke();
        Assert.True(s.Q510Done && j.GetQuestTakenStatusByID("Q511"));
        Skip(() => Loc05Jukebox.Instance.mgButton.GetComponent<Button>().onClick.Invoke());
        Assert.True(s.mg03Done && Loc05Jukebox.Instance.opened.activeSelf);
        // Five Skip calls in this test, for the sphinx, toy, capsule, energy panel and jukebox,
        // give a skip count of 5.
        Assert.Equal(5, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgSkipStatName));
        Assert.Equal(4, s.CameraArea);

        // To the menu and back through the save slot: every Start replays its saved state.
        LocationScene.LeaveAndComeBack("Loc05");
        // The camera resumes on area D's target.
        Assert.Equal(Loc05Camera.Instance.target_AreaD, Loc05Camera.Instance.target);
        Assert.True(Loc05Picture.Instance.worm.activeSelf && Loc05Sphinx.Instance.gems.activeSelf && Loc05Lift.Instance.greenB.activeSelf);
        // The mg button compares to null, as Unity's == does for a destroyed object.
        Assert.True(Loc05Bandit.Instance.curtainOpened.activeSelf && Loc05Toy.Instance.mgButton == null && Loc05Lamps.Instance.lamps.activeSelf);
        Assert.True(Loc05Jukebox.Instance.opened.activeSelf && Loc05Notes.Instance.notes.activeSelf && !Loc05TinyDancer.Instance.capsule.activeSelf);
        Assert.Equal(1f, Loc05EnergyContainers.Instance.blueFill.fillAmount);
        // The worm and the first-stage bandit slot are gone after reloading, so their Named
        // entries compare to null.
        Assert.True(N("ci_worm") == null && N("Q505_Bandit") == null);
        Loc05Camera.Instance.Swipe("left");
        Loc05Lift.Instance.lift.GetComponent<Button>().onClick.Invoke();   // the restored lift is up: it goes down to B
        Assert.Equal(2, ProfileManager.Instance.loc05States.CameraArea);
        Loc05AreaADoor.Instance.door.onClick.Invoke();
        Assert.Equal(2, ProfileManager.Instance.loc05States.CameraArea);
        Use("ci_heart", N("Q511_RobotGirl"));
        Assert.Contains("ACH_16", AchievementManager.Instance.achievements);
        // The heart awards ACH_16, the Chapter scene must follow within 6 seconds, and Loc06 is
        // saved as the next scene.
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter", 6f));
        Assert.Equal("Loc06", ProfileManager.Instance.GetScene());
    }
}
