/*
 * Plays through the whole Loc07 story in one test, using the objects that L07Scene.Props stores in
 * objs. Take clicks items and then waits, Use drops items on a slot in the order given, Press
 * invokes a button's click, and SkipFrom opens a mini-game and skips it. The test goes through the
 * camera areas in order, checking quests, states, sounds and achievements along the way. Partway
 * through it leaves and continues the saved game, then finishes the last quests and moves on to
 * Final.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L07StoryTests : GameTest
{
    /// <summary>
    /// Looks an object up by its creation name. The dictionary throws KeyNotFoundException if Props
    /// never made one with that name.
    /// </summary>
    static GameObject O(string name) => L07Scene.objs[name];
    static Loc07States States => ProfileManager.Instance.loc07States;
    static bool Done(string id) => Journal.Instance.GetQuestDoneStatusByID(id);
    static bool Taken(string id) => Journal.Instance.GetQuestTakenStatusByID(id);

    /// <summary>
    /// All the items are clicked first, followed by a single 1.6 second wait in 0.4 second steps.
    /// </summary>
    static void Take(params string[] items)
    {
        foreach (string item in items) Engine.Click(O(item));
        Engine.RunSeconds(1.6f, 0.4f);
    }

    static void Use(string slot, params string[] items)
    {
        // Each item is dropped on the same slot, one after another, in the order passed.
        foreach (string item in items) LocationScene.Drop(item, O(slot));
    }

    static void Press(string button) => O(button).GetComponent<Button>().onClick.Invoke();

    /// <summary>Opens a mini-game from its scene button, waits for the skip button and presses it.</summary>
    static void SkipFrom(string loader)
    {
        Press(loader);
        LocationScene.SkipOpenMiniGame();
    }

    [Fact]
    public void L07_Q_KitchenFromTheScissorsToTheJarWithTheStateRestoredOnReturn()
    {
        // Only the prefabs of the games skipped in this test are registered. MG2 is not used here.
        L07Scene.MG<Loc07MG01>(1);
        L07Scene.MG<Loc07MG03>(3);
        L07Scene.MG<Loc07MG04>(4);
        LocationScene.Enter("Loc07", L07Scene.Props);
        // Waits just over a second after entering before checking that Q704 is taken.
        Engine.RunSeconds(1.1f, 0.1f);
        Assert.True(Taken("Q704"));
        Assert.Equal("loc07_background_music", SoundManager.Instance.gameplaySource.clip.name);

        Press("Q701_Ladle");
        Take("ci_7_ladle_hand", "ci_7_scissors");
        Use("Q701_Ladle", "ci_7_ladle_hand");
        Assert.Contains("Show", Loc07Ladle.Instance.GetComponent<Animator>().firedTriggers);
        Use("Q701_Ladle", "ci_7_scissors");   // wrong item
        Assert.Contains("task_item_use_wrong", SoundManager.Instance.effectsSource.played);
        Use("Q704_Coil", "ci_7_scissors");
        Assert.False(Loc07Coil.Instance.thread.activeSelf);
        Assert.True(Done("Q701") && Done("Q704") && Taken("Q702") && Taken("Q703"));

        Take("ci_7_folk");
        Use("Q703_CandyVase", "ci_7_folk");
        SkipFrom("vaseLoader");
        Assert.True(States.mg01Done && O("vaseLoader") == null);
        Assert.Equal(1, SaveManager.Instance.GetInt("PUZZLE_F_COUNT"));
        Assert.Null(Object.FindObjectOfType<Loc07MG01>());
        Use("Q702_BreadHouse", "ci_7_candy");
        Assert.True(Taken("Q705"));

        Loc07HiddenPanelsManager.Instance.ShowSublocByName("aBreadKeeper");   // as a hint does
        Assert.True(Loc07HiddenPanelsManager.Instance.aBreadKeeper.activeSelf);
        Assert.Contains("loc07_open_hp_a_bread_keeper", SoundManager.Instance.effectsSource.played);
        Assert.Equal(1, States.CameraArea);
        Loc07HiddenPanelsManager.Instance.HideTargetPanel();
        Press("honeyBottle");
        Engine.RunSeconds(1.6f, 0.4f);
        Loc07Camera.Instance.Swipe("left");   // B is closed until Q705
        Assert.Equal(1, States.CameraArea);
        Use("Q705_BreadHouse", "ci_7_honey_bottle");
        Assert.True(Loc07BreadHouse.Instance.honey.activeSelf && Taken("Q707") && Taken("Q709"));
        Loc07Camera.Instance.Swipe("left");
        Assert.Equal("AreaB", HintManager.Instance.currentArea);

        Take("ci_7_toster_button");
        Use("Q709_Toster", "ci_7_toster_button");
        Assert.True(Loc07Toster.Instance.button.activeSelf);
        Take("ci_7_tost (1)", "ci_7_tost (2)");
        // The two toasts were picked up as separate objects but are dropped under the single item
        // name ci_7_tost.
        Use("Q707_Covers", "ci_7_tost");
        Take("ci_7_bone", "ci_7_tube");
        Use("Q708_Covers", "ci_7_bone", "ci_7_tube");
        Assert.True(Done("Q708") && Taken("Q711") && Taken("Q712"));
        Assert.Equal(3, States.CameraArea);

        Take("ci_7_bung");
        Use("Q711_Catapult", "ci_7_bung");
        // The slot keeps its objs key, but its object name changes as its quest moves on.
        Assert.Equal("Q711_2_Catapult", O("Q711_Catapult").name);
        Take("ci_7_spoon");
        Use("Q711_Catapult", "ci_7_spoon");
        Press("Q711_Catapult");
        // Gives the catapult a short moment before the camera area is checked.
        Engine.RunSeconds(0.6f, 0.1f);
        Assert.Equal(2, States.CameraArea);
        Press("Q710_Spices");
        Take("ci_7_handler", "ci_7_gear");
        Use("Q710_Spices", "ci_7_gear", "ci_7_handler");
        Assert.True(Done("Q710") && Loc07Spices.Instance.handlerFinish.activeSelf);
        Loc07Camera.Instance.Swipe("left");
        Assert.Equal(3, States.CameraArea);

        Take("ci_7_skimmer");
        Use("Q712_Pan", "ci_7_skimmer");
        Take("ci_7_elastic");
        Use("Q713_Grinder", "ci_7_elastic");
        Take("ci_7_weight", "ci_7_shovel");
        Use("Q714_Grinder", "ci_7_shovel", "ci_7_weight");
        Assert.True(Done("Q714") && Loc07GarlicPressor.Instance.mgPointer.activeSelf);
        // Skipping the garlic press game must also hide its pointer, as the next line checks.
        SkipFrom("knifes");
        Assert.True(States.mg03Done && !Loc07GarlicPressor.Instance.mgPointer.activeSelf);
        Use("Q716_GarlicPressor", "ci_7_knife");
        Take("ci_7_garlic_pressor");
        Use("Q715_Grinder", "ci_7_garlic_pressor");
        Engine.RunSeconds(2.1f, 0.1f);
        Assert.Equal(4, States.CameraArea);
        Take("ci_7_pasta");
        Use("Q718_Pasta", "ci_7_pasta");
        Assert.True(Loc07Grinder.Instance.toD.activeSelf);

        Press("Q717_IceCream");
        Take("ci_7_sucker");
        Use("Q717_IceCream", "ci_7_sucker");
        Take("ci_7_ribbon");
        Use("Q717_2_IceCream", "ci_7_ribbon");
        SkipFrom("iceLoader");
        Assert.True(States.mg04Done && Loc07IceCreamMachine.Instance.coverOpened.activeSelf);
        Take("ci_7_alcohol", "ci_7_candle");
        Use("Q719_BoilingMachine", "ci_7_candle", "ci_7_alcohol");
        Assert.True(Loc07BoilingMachine.Instance.fire.activeSelf && O("Q720_BoilingMachine").activeSelf);
        Take("ci_7_sugar", "ci_7_cup2");
        Use("Q720_BoilingMachine", "ci_7_sugar", "ci_7_cup2");
        Assert.True(Done("Q720"));
        Assert.Contains("ShowCinema", Loc07Camera.Instance.GetComponent<Animator>().firedTriggers);
        Assert.Contains("ACH_24", AchievementManager.Instance.achievements);

        // Leave through the pause menu and continue the saved game: the sugar bowl is still to do.
        LocationScene.LeaveAndComeBack("Loc07");
        // After continuing, the camera is back in AreaD, the last area reached before leaving.
        Assert.Equal("AreaD", Loc07Camera.Instance.currentArea);
        // Objects already used are destroyed, so their objs entries compare equal to null under
        // Unity's equality.
        Assert.True(Loc07Toster.Instance.button.activeSelf && O("ci_7_tost (1)") == null);
        Assert.True(O("Q702_BreadHouse") == null && O("Q703_CandyVase") == null && O("Q718_Pasta") == null);
        Assert.False(O("vasePointer").activeSelf);
        Assert.Equal("Q711_2_Catapult", O("Q711_Catapult").name);
        Assert.True(Loc07Spices.Instance.handlerFinish.activeSelf && Loc07Grinder.Instance.handlerDown.activeSelf);
        Assert.True(Loc07IceCreamMachine.Instance.coverOpened.activeSelf && !O("iceLoader").activeSelf);
        Assert.True(Loc07BoilingMachine.Instance.fire.activeSelf && !O("Q720_BoilingMachine").activeSelf);
        Assert.Contains("ShowBottle", Loc07BoilingMachine.Instance.anim.firedTriggers);
        // The sugar bowl quest was never done, so its broken part is still hidden after the
        // reload.
        Assert.False(Loc07SugarBowl.Instance.broken.activeSelf);

        Press("Q706_SugarBowl");
        Take("ci_7_hammer");
        Assert.Contains("ACH_20", AchievementManager.Instance.achievements);
        Use("Q706_SugarBowl", "ci_7_hammer");
        Assert.True(Done("Q706") && Loc07SugarBowl.Instance.broken.activeSelf);

        // The jar is pressed three times, and ACH_25 is checked only after the third press.
        for (int i = 0; i < 3; i++) Press("jar");
        Assert.Contains("ACH_25", AchievementManager.Instance.achievements);
        // About three seconds are given for the change to the Chapter scene.
        Engine.RunSeconds(3.1f, 0.1f);
        Assert.Equal("Chapter", SceneManager.GetActiveScene().name);
        Assert.Equal("Final", ProfileManager.Instance.GetScene());
    }
}
