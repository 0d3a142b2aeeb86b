/*
 * Tests four Loc07 mini-games, one per test. Each test registers its prefab through L07Scene.MG
 * and builds only the pieces that game's fields use. It then enters Loc07 with L07Scene.Props,
 * opens the game through the manager or a scene button, and plays it to a win with button clicks
 * or PressButton. AssertWonAndClosed then checks the solved counter, the automatic close with no
 * skip offered, and that LoadMG leaves the game closed. Some tests first run the clock for 59
 * seconds so that the win lands close to the skip timer.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L07MiniGameTests : GameTest
{
    /// <summary>
    /// This is read from the current profile on each access.
    /// </summary>
    static Loc07States States => ProfileManager.Instance.loc07States;

    /// <summary>
    /// Asks the manager to load game k, lets one frame pass, then returns the first live T, or null
    /// if none is found.
    /// </summary>
    static T Open<T>(int k) where T : Object
    {
        Loc07MGManager.Instance.LoadMG(k);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>Counted once as solved; closed after its wait without offering a skip, and LoadMG opens it no more.</summary>
    static void AssertWonAndClosed<T>(int k, float wait) where T : Object
    {
        // The counter must be exactly 1, so a second counted win within the same test fails here.
        Assert.Equal(1, SaveManager.Instance.GetInt("PUZZLE_T_COUNT"));
        Assert.NotNull(Object.FindObjectOfType<T>());
        // RunUntil must return false: the skip button must stay hidden for the whole of wait plus
        // 0.2 seconds.
        Assert.False(GameHost.RunUntil(() => SkipMG.Instance.skipButton.gameObject.activeSelf, wait + 0.2f));
        Assert.Null(Object.FindObjectOfType<T>());
        Assert.Contains("close_mg", SoundManager.Instance.effectsSource.played);
        // Calling LoadMG again after the win must not produce a new game object.
        Assert.Null(Open<T>(k));
    }

    [Fact]
    public void L07_MG1_CandyVaseMovesACandyIntoTheEmptySlotUntilTheFourColoursStand()
    {
        // Builds five slots, each holding its type after the space. Every slot except Empty gets a
        // candy child, so the game starts with one free slot, at index 1.
        L07Scene.MG<Loc07MG01>(1, (mg, root) =>
        {
            foreach (string slot in new[] { "20 Pink", "21 Empty", "23 Green", "25 Blue", "27 Yellow" })
            {
                // For example, "21 Empty" splits into the name 21 and the type Empty.
                string[] s = slot.Split(' ');
                GameObject button = L07Scene.Piece(s[0], root, typeof(Loc07MG01Button));
                button.GetComponent<Loc07MG01Button>().type = s[1];
                if (s[1] != "Empty") LocationScene.Obj("candy", button.transform);
                mg.candies.Add(button);
            }
        });
        LocationScene.Enter("Loc07", L07Scene.Props);
        Journal.Instance.AddNewQuestByID("Q702");   // as Q704 does
        Loc07MG01 game = Open<Loc07MG01>(1);
        Assert.Equal("loc07_mg01_ambient", SoundManager.Instance.GetBackgroundMusicName());
        // Indices follow the build order: 0 is the pink slot and 1 is the empty one.
        Transform pink = game.candies[0].transform, empty = game.candies[1].transform;
        empty.GetComponent<Button>().onClick.Invoke();   // the empty slot has nothing to move
        Assert.Equal(0, empty.childCount);
        Assert.False(States.mg01Done);
        Engine.RunSeconds(59f, 0.5f);   // won a second before its skip would show
        pink.GetComponent<Button>().onClick.Invoke();
        // Clicking pink moves its candy next to the free slot, which had no children before. In
        // this setup that single move is the win.
        Assert.Equal(1, empty.childCount);
        Assert.Equal("Empty", pink.GetComponent<Loc07MG01Button>().type);
        Assert.True(States.mg01Done && Inventory.Instance.GetInventoryItemByName("ci_7_candy").GetCollectedStatus());
        LocationScene.Click(pink.gameObject);   // the emptied slot again: blocked, no second win
        // Two seconds are allowed for the game to close itself.
        AssertWonAndClosed<Loc07MG01>(1, 2f);
        Assert.True(L07Scene.objs["vaseLoader"] == null);
    }

    [Fact]
    public void L07_MG2_CupsOpenFromTheirButtonAndTheWheelsMustRead3314()
    {
        L07Scene.MG<Loc07MG02>(2, (mg, root) =>
        {
            // Builds four wheels, each with children numbered 1 to 4, so index 0 on every wheel is
            // number 1.
            var wheels = new Loc07MG02Colomn[4];
            for (int w = 0; w < 4; w++)
            {
                // For w = 0..3 this names colomn1 to colomn4.
                wheels[w] = LocationScene.Obj("colomn" + (w + 1), root, typeof(Loc07MG02Colomn)).GetComponent<Loc07MG02Colomn>();
                for (int n = 1; n <= 4; n++) wheels[w].numbers.Add(LocationScene.Obj(n.ToString(), wheels[w].transform));
            }
            (mg.colomn1, mg.colomn2, mg.colomn3, mg.colomn4) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        });
        LocationScene.Enter("Loc07", L07Scene.Props);
        // Props wires this button to Loc07Cups.LoadMG, so the game opens the way the scene opens
        // it, not through Open.
        Button cups = L07Scene.objs["cupsButton"].GetComponent<Button>();
        cups.onClick.Invoke();
        Engine.Frame();
        Loc07MG02 game = Object.FindObjectOfType<Loc07MG02>();
        // Closing before solving checks that the game can be shut and then opened again from the
        // same button.
        game.closeButton.onClick.Invoke();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<Loc07MG02>());
        cups.onClick.Invoke();
        Engine.Frame();
        game = Object.FindObjectOfType<Loc07MG02>();
        // Wheels 1 and 2 each get two Next presses. Wheel 4 gets Next then Prev and ends where it
        // began. Wheel 3 is not touched.
        foreach (string press in new[] { "1 Next", "1 Next", "2 Next", "2 Next", "4 Next", "4 Prev" }) game.PressButton(press);
        Assert.False(States.mg02Done);   // 3, 3, 1, 1
        Engine.RunSeconds(59f, 0.5f);   // won a second before its skip would show
        game.PressButton("4 Prev");   // from the first number round to the last
        Assert.Equal("4", game.colomn4.GetCurrentNumber());
        Assert.True(States.mg02Done);
        Assert.Contains("loc07_mg02_win", SoundManager.Instance.effectsSource.played);
        AssertWonAndClosed<Loc07MG02>(2, 1f);
        cups.onClick.Invoke();
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<Loc07MG02>());
    }

    [Fact]
    public void L07_MG3_GarlicPressBarsToggleInPairsAndAcrossGroupsUntilOneGroupIsClear()
    {
        L07Scene.MG<Loc07MG03>(3, (mg, root) =>
        {
            // Builds twelve groups of four bars, Breaks 1 to Breaks 12, so breaks[g] is group
            // Breaks g+1.
            for (int g = 1; g <= 12; g++)
            {
                Transform group = LocationScene.Obj("Breaks " + g, root, typeof(Animator), typeof(Loc07MG03Breaks)).transform;
                for (int bar = 1; bar <= 4; bar++) L07Scene.Piece(bar.ToString(), group, typeof(Loc07MG03Break));
                mg.breaks.Add(group.GetComponent<Loc07MG03Breaks>());
            }
        });
        LocationScene.Enter("Loc07", L07Scene.Props);
        Journal.Instance.AddNewQuestByID("Q716");   // as Q714 does
        Loc07GarlicPressor.Instance.ShowMGPointer(true);
        // A fixed seed keeps any use of Random by the game the same on every run.
        Random.seed = 1;
        Loc07MG03 game = Open<Loc07MG03>(3);
        // Bar n of a group is read from the bool Show{n} on the group's Animator. For example,
        // Bars(8).GetBool("Show2") is bar 2 of the ninth group.
        Animator Bars(int g) => game.breaks[g].GetComponent<Animator>();
        // Bars are numbered from 1, so GetChild(bar - 1) maps bar 1 to the group's first child.
        void Press(int g, int bar) => game.breaks[g].transform.GetChild(bar - 1).GetComponent<Button>().onClick.Invoke();

        bool linked = Bars(8).GetBool("Show2");
        Press(5, 1);   // "Breaks 6" clears nothing, and flips bar 2 of the ninth group
        Assert.NotEqual(linked, Bars(8).GetBool("Show2"));
        Assert.False(States.mg03Done);
        Press(0, 1);   // flips bar 1 of the fourth group, which then holds two bars or none
        // Presses the first shown bar of the fourth group until the game is done, at most three
        // times. First throws if no bar in that group is shown.
        for (int n = 0; n < 3 && !States.mg03Done; n++)
            Press(3, Enumerable.Range(1, 4).First(bar => Bars(3).GetBool("Show" + bar)));
        Assert.True(States.mg03Done && game.breaks[3].CheckBools());
        Assert.True(Inventory.Instance.GetInventoryItemByName("ci_7_knife").GetCollectedStatus());
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q715").GetQuestInvStatus());
        Assert.False(Loc07GarlicPressor.Instance.mgPointer.activeSelf);
        AssertWonAndClosed<Loc07MG03>(3, 2f);
    }

    [Fact]
    public void L07_MG4_IceCreamBreaksMoveWithTheirNeighboursUntilOnlyTheFourthIsMoved()
    {
        L07Scene.MG<Loc07MG04>(4, (mg, root) =>
        {
            // Makes eight breaks named 0 to 7, so breaks[i] is the one named i.
            for (int i = 0; i < 8; i++) mg.breaks.Add(L07Scene.Piece(i.ToString(), root, typeof(Loc07MG04Break)).GetComponent<Loc07MG04Break>());
        });
        LocationScene.Enter("Loc07", L07Scene.Props);
        Loc07MG04 game = Open<Loc07MG04>(4);
        // Every break starts in the moved state.
        Assert.True(game.breaks.All(b => b.GetMovedStatus()));
        Button Break(int i) => game.breaks[i].GetComponent<Button>();
        Break(1).onClick.Invoke();   // moves 2 and 1 back: no solution
        Assert.False(game.breaks[1].GetMovedStatus() || game.breaks[2].GetMovedStatus() || States.mg04Done);
        Break(1).onClick.Invoke();
        // Clicking break 1 again undoes the first click. Then 0, 2, 3 and 6 are clicked in that
        // order.
        foreach (int i in new[] { 0, 2, 3, 6 }) Break(i).onClick.Invoke();
        Assert.True(States.mg04Done);
        LocationScene.Click(Break(0).gameObject);   // twice would bring the target back: blocked
        LocationScene.Click(Break(0).gameObject);
        Assert.Contains("ACH_23", AchievementManager.Instance.achievements);
        Assert.True(Loc07IceCreamMachine.Instance.coverOpened.activeSelf && !L07Scene.objs["iceLoader"].activeSelf);
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q720").GetQuestInvStatus());
        AssertWonAndClosed<Loc07MG04>(4, 2f);
    }
}
