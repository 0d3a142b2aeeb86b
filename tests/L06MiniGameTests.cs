/*
 * Tests Loc06's five mini-games one at a time: each enters the location, opens the game through
 * Loc06MGManager.LoadMG, presses its buttons and checks the profile flag, the journal and what the
 * scene shows. ClosesCounted then checks the win sound, waits out the close and asserts the game
 * does not open again. Press calls each button's onClick listeners directly, which Unity does even
 * for a button that is not interactable. For that reason, the checks that a won game is blocked
 * use LocationScene.Click instead.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L06MiniGameTests : GameTest
{
    static Loc06States States => ProfileManager.Instance.loc06States;

    /// <summary>Opens mini-game k as its opener does, letting it start.</summary>
    static T Open<T>(int k) where T : Object
    {
        // One frame runs before the lookup; null means no instance of T exists.
        Loc06MGManager.Instance.LoadMG(k);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>The won game closes 2 s later and is counted; it does not open again.</summary>
    static void ClosesCounted<T>(int k) where T : Object
    {
        // The sound name is built from k, so k = 2 gives loc06_mg02_win.
        Assert.Contains("loc06_mg0" + k + "_win", SoundManager.Instance.effectsSource.played);
        Engine.RunSeconds(2.1f, 0.1f);
        LocationScene.AssertClosedAndCounted<T>();
        // Loading a won game again must leave no instance, so Open returns null.
        Assert.Null(Open<T>(k));
    }

    static void Press(params Button[] buttons)
    {
        foreach (Button b in buttons) b.onClick.Invoke();
    }

    [Fact]
    public void L06_MG1_Jugs_PouringLeavesSevenInTheBigJug()
    {
        L06Scene.Enter();
        Loc06MG01 mg = Open<Loc06MG01>(1);
        Press(mg.button2to1, mg.button2to1);   // the 3-jug is full after the first pour
        // The second identical pour changes nothing, and the counts stay 3, 5 and 0.
        Assert.Equal(new[] { 3, 5, 0 }, new[] { mg.slot1.childCount, mg.slot2.childCount, mg.slot3.childCount });
        Press(mg.button1to3, mg.button2to1, mg.button1to3);
        Assert.False(States.mg01Done);
        // Three more pours do not win; the fourth, jug 3 into jug 2, does.
        Press(mg.button3to2);
        Assert.True(States.mg01Done && Journal.Instance.GetQuestTakenStatusByID("Q611"));
        Assert.Equal("Q611_Pump", Loc06River.Instance.pump.name);
        Assert.True(Loc06River.Instance.pumpWater.activeSelf && !Loc06River.Instance.mgPointer.activeSelf);
        LocationScene.Click(mg.button1to3.gameObject);   // blocked: 7 stay in the big jug, no second win
        Assert.Equal(1, mg.slot1.childCount);
        ClosesCounted<Loc06MG01>(1);
    }

    [Fact]
    public void L06_MG2_Tiles_TurningBlocksSpellsTheCode()
    {
        L06Scene.Enter();
        Loc06MG02 mg = Open<Loc06MG02>(2);
        Press(mg.button1);
        // After button 1 the check code reads 123456254631 and the game is not yet won; button 6
        // completes it.
        Assert.Equal("123456254631", mg.checkCode);
        Assert.False(States.mg02Done);
        Press(mg.button6);
        Assert.True(States.mg02Done && Loc06Table.Instance.valve.activeSelf && !Loc06Table.Instance.table.interactable);
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q611").GetQuestInvStatus());
        ClosesCounted<Loc06MG02>(2);
    }

    [Fact]
    public void L06_MG3_Memory_TenPairsShowTheKey()
    {
        L06Scene.Enter();
        Transform cards = Open<Loc06MG03>(3).transform.Find("Cards");
        // Cards are the children of Cards, and card i pairs with card i + 10, twenty cards in all.
        Button Card(int i) => cards.GetChild(i).GetComponent<Button>();
        Press(Card(0), Card(1));   // no pair: both turn back
        // After 0.4 s neither card of the mismatched pair may have its Hide flag set.
        Engine.RunSeconds(0.4f, 0.1f);
        Assert.False(cards.GetChild(0).GetComponent<Animator>().GetBool("Hide") || cards.GetChild(1).GetComponent<Animator>().GetBool("Hide"));
        for (int i = 0; i < 10; i++) Press(Card(i), Card(i + 10));
        Assert.True(States.mg03Done && Loc06Books.Instance.key.activeSelf && !Loc06Books.Instance.mgLoader.activeSelf);
        Assert.True(cards.GetChild(5).GetComponent<Animator>().GetBool("Hide"));
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q607").GetQuestInvStatus());
        ClosesCounted<Loc06MG03>(3);
    }

    [Fact]
    public void L06_MG4_SpiderGrid_FlowersDriveTheSpiderToTheLastSlot()
    {
        L06Scene.Enter();
        Loc06MG04Grid grid = Open<Loc06MG04>(4).GetComponentInChildren<Loc06MG04Grid>();
        // Slots are named by index, so the name of the spider's parent is its slot number.
        Button Slot(int i) => grid.slots[i].GetComponent<Button>();
        Press(Slot(15));   // lights 6-7 and 14-15: the spider's own slot stays free, it stays
        Assert.Equal("0", grid.spider.transform.parent.name);
        // Slot 1 moves the spider from 0 to 3; four more flowers still leave it short, and slot 13
        // brings it to 15 for the win.
        Press(Slot(1));
        Assert.Equal("3", grid.spider.transform.parent.name);
        Assert.True(grid.slots[9].GetComponent<Loc06MG04Button>().shown && !grid.slots[14].GetComponent<Loc06MG04Button>().shown);
        Press(Slot(4), Slot(7), Slot(9), Slot(12));
        Assert.False(States.mg04Done);
        Press(Slot(13));
        Assert.Equal("15", grid.spider.transform.parent.name);
        Assert.True(States.mg04Done);
        LocationScene.Click(grid.slots[0]);   // blocked: the spider's slot stays free, no second win
        Assert.False(grid.slots[0].GetComponent<Loc06MG04Button>().shown);
        ClosesCounted<Loc06MG04>(4);
    }

    [Fact]
    public void L06_MG5_Lock_WheelsSet274OpenIt()
    {
        L06Scene.Enter();
        Loc06MG05 mg = Open<Loc06MG05>(5);
        Button B(string name) => mg.buttons.Find(b => b.name == name);
        // Up 1 twice gives 2, Down 2 three times wraps 0 to 9, 8, 7, and Up 3 three times gives 3,
        // so "273"; one more Up 3 makes 274, wins and disables the buttons.
        Press(B("Up 1"), B("Up 1"), B("Down 2"), B("Down 2"), B("Down 2"), B("Up 3"), B("Up 3"), B("Up 3"));
        Assert.Equal("273", mg.currentNumber);
        Assert.False(States.mg05Done);
        Press(B("Up 3"));
        Assert.True(States.mg05Done && !B("Up 1").interactable);
        ClosesCounted<Loc06MG05>(5);
    }
}
