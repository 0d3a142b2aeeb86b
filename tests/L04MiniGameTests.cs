/*
 * Opens each built Loc04 mini-game, drives it through its buttons or solver, and checks the saved
 * loc04 flags, the scene changes it makes, and that it closes and is counted. L04Scene.Enter
 * builds only the parts each test needs, and LocationScene.AssertClosedAndCounted runs the common
 * closing checks.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L04MiniGameTests : GameTest
{
    /// <summary>
    /// Read from the profile on each access, so a replaced state object is still seen.
    /// </summary>
    static Loc04States States => ProfileManager.Instance.loc04States;

    [Fact]
    public void L04_MG1_RingsTurnedUntilTheColourRowsMatchOpenTheLighthouse()
    {
        L04Scene.Enter(L04Scene.Lighthouse);
        Loc04Lighthouse.Instance.closed.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        GameObject ring2 = LocationScene.Named("Button2");
        Engine.Click(ring2);
        // The second click lands while ring 2 is still turning, so the code must show a single
        // turn.
        Engine.Click(ring2);   // pressed again while the ring still turns: ignored
        Engine.RunSeconds(0.3f);
        // One turn of ring 2 moves the prefab's "YYRYYYRYYRGGGBBB" to this code; a second turn is
        // needed to solve it.
        Assert.Equal("YYRYYYYYRRGGGBBB", Loc04MG01.Instance.checkCode);
        Assert.False(States.mg01Done);

        Engine.Click(ring2);
        Engine.RunSeconds(0.3f);
        Assert.True(States.mg01Done);
        // The lighthouse's Hide trigger fires exactly once when the game is solved.
        Assert.Equal(1, Loc04Lighthouse.Instance.GetComponent<Animator>().GetTriggerCount("Hide"));
        Assert.False(Loc04Lighthouse.Instance.mgPointer.activeSelf);
        Engine.RunSeconds(0.5f);
        LocationScene.AssertClosedAndCounted<Loc04MG01>();
    }

    [Fact]
    public void L04_MG2_LinkedSwitchesAllOnFixTheFloorAndOpenTheTicketWindow()
    {
        L04Scene.Enter(L04Scene.Floor);
        Loc04MGManager.Instance.LoadMG(2);
        Engine.Frame();
        // Switches 1, 2, 3, 5 and 7; buttons is zero-based, so index n - 1 is switch n.
        foreach (int n in new[] { 1, 2, 3, 5, 7 }) Loc04MG02.Instance.buttons[n - 1].GetComponent<Button>().onClick.Invoke();
        Assert.False(States.mg02Done);   // switch 10 is still off
        // Index 8 is switch 9, and pressing it completes the board.
        Loc04MG02.Instance.buttons[8].GetComponent<Button>().onClick.Invoke();
        Assert.True(States.mg02Done && Loc04Floor.Instance.fixedFloor.activeSelf);
        Engine.RunSeconds(1.1f);
        LocationScene.AssertClosedAndCounted<Loc04MG02>();

        Loc04TicketWindow.Instance.button.GetComponent<Button>().onClick.Invoke();
        Assert.True(Loc04HiddenPanelsManager.Instance.bBugWindow.activeSelf);
        Assert.Contains("loc04_open_hp_b_bug_window", SoundManager.Instance.effectsSource.played);
    }

    [Fact]
    public void L04_MG3_RedAndGreenRowsRenameTheSignalPanelForTheBugTicket()
    {
        L04Scene.Enter(L04Scene.SignalPanel);
        Loc04SignalPanel.Instance.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        // Clicking the panel opens nothing while the signal light is off, so the game is loaded
        // directly instead.
        Assert.Null(Object.FindObjectOfType<Loc04MG03>());   // not before the signal lamp (Q411) is in
        Loc04MGManager.Instance.LoadMG(3);
        Engine.Frame();
        L04Scene.SolveMG3();
        Engine.Frame();
        Assert.True(States.mg03Done && Loc04SignalPanel.Instance.ticketLight.activeSelf);
        // Solving renames the signal panel object from its built name Q411_SignalPanel.
        Assert.Equal("Q418_SignalPanel", Loc04SignalPanel.Instance.name);
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q418"));
        Assert.NotNull(LocationScene.Item("ci_bug_ticket"));
        LocationScene.AssertClosedAndCounted<Loc04MG03>();
    }

    [Fact]
    public void L04_MG4_BugSteeredPastTheBranchDoesTheNavigationStep()
    {
        // The control panel is built in the early step, before the location's managers start.
        L04Scene.Enter(L04Scene.Navigation, L04Scene.ControlPanel);
        Loc04NavigationPanel.Instance.navigationPanel.onClick.Invoke();
        Engine.RunSeconds(0.35f);
        // Without steering, the bug lands on the branch right below it and is reset to height 0.
        Assert.Equal(0f, Loc04MG04Bug.Instance.transform.position.y);   // fell on the branch: back at the top
        L04Scene.SolveMG4();
        Assert.True(States.mg04Done && States.navigation);
        Assert.True(Loc04NavigationPanel.Instance.navigationPanelDone.activeSelf);
        Assert.True(Loc04ControlPanel.Instance.glass[0].activeSelf);
        LocationScene.AssertClosedAndCounted<Loc04MG04>();
    }

    [Fact]
    public void L04_MG6_DialCode7389OpensTheCaseItems()
    {
        L04Scene.Enter(() => { });
        Loc04MGManager.Instance.LoadMG(6);
        Engine.Frame();
        void Press(string button, int times) { for (int i = 0; i < times; i++) LocationScene.Named(button).GetComponent<Button>().onClick.Invoke(); }
        // These presses give 7399; one more "Down 3" turns the third digit to 8, the 7389 in the
        // test name.
        Press("Down 4", 1); Press("Down 1", 3); Press("Up 2", 3); Press("Down 3", 1);
        Assert.Equal("7399", Loc04MG06.Instance.currentNumber);
        Assert.False(States.mg06Done);
        Press("Down 3", 1);
        Assert.True(States.mg06Done);
        // After solving, the dial buttons stop being interactable.
        Assert.False(LocationScene.Named("Up 1").GetComponent<Button>().interactable);
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q407").GetQuestInvStatus());
        Engine.RunSeconds(2.1f);
        LocationScene.AssertClosedAndCounted<Loc04MG06>();
        // Loading the game again after it is done must not create a new instance.
        Loc04MGManager.Instance.LoadMG(6);
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<Loc04MG06>());
    }
}
