/*
 * Each test plays one of Loc02's five mini-games to a win. It enters a freshly built Loc02 through
 * L02Scene.Enter, loads game k through Loc02MGManager, and drives the game by clicks or drags. It
 * then checks the saved Loc02 state, the scene props the win changes, the saved done count and the
 * closing. Open starts every test and AssertClosed ends most of them. Done reads the count stored
 * under the done stat name, and every test expects it to be 1 after its single win.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LocationScene;

public class L02MiniGameTests : GameTest
{
    static int Done => SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgDoneStatName);
    static Loc02States States => ProfileManager.Instance.loc02States;

    /// <summary>
    /// Each call builds Loc02 again from scratch. After one Engine.Frame, the loaded game is looked
    /// up by its type, and the result is null if nothing of type T is in the scene.
    /// </summary>
    static T Open<T>(int k) where T : Object
    {
        L02Scene.Enter();
        Loc02MGManager.Instance.LoadMG(k);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>The won game closes a second later with "close_mg".</summary>
    static void AssertClosed<T>() where T : Object
    {
        // The wait of 1.1 s lies just past the one-second delay, so the game is expected to be
        // gone already.
        Engine.RunSeconds(1.1f);
        Assert.Null(Object.FindObjectOfType<T>());
        Assert.Contains("close_mg", SoundManager.Instance.effectsSource.played);
    }

    [Fact]
    public void L02_MG1_RingLock_CircleAndButtonTurnsSetEveryPartRightAndOpenTheHouseDoor()
    {
        Loc02MG01 mg = Open<Loc02MG01>(1);
        // Each button's turn is counted in quarter turns, so a button at 270 degrees gives 3.
        int[] turns = mg.buttons.Select(b => b.GetComponent<Loc02MG01Button>().currentRotation / 90).ToArray();
        int circleClicks = (4 - turns.Sum() % 4) % 4;   // a circle click turns every button back, a button click the circle
        // RunFrames(20) after each click lets the turn finish before the next click is made.
        for (int i = 0; i < circleClicks; i++) { Click(Loc02MG01Circle.Instance.redPart); Engine.RunFrames(20); }
        bool tried = false;
        // Worked example: turns {1,2,3,0} sum to 6, so the circle gets (4 - 6 % 4) % 4 = 2 clicks.
        // Button i then needs (2 - turns[i] + 8) % 4 clicks, giving 1, 0, 3 and 2. The + 8 keeps
        // the left operand positive, because C#'s % keeps the sign of a negative number.
        for (int i = 0; i < 4; i++)
            for (int n = (circleClicks - turns[i] + 8) % 4; n > 0; n--)
            {
                Click(mg.buttons[i]);
                if (!tried) { tried = true; Click(mg.buttons[i]); }   // refused while the parts turn
                Engine.RunFrames(20);
            }
        // A win both sets mg01Done and swaps the house door from closed to opened.
        Assert.True(States.mg01Done);
        Assert.True(Loc02HouseDoor.Instance.doorOpened.activeSelf);
        Assert.False(Loc02HouseDoor.Instance.doorClosed.activeSelf);
        AssertClosed<Loc02MG01>();
        Assert.Equal(1, Done);
    }

    [Fact]
    public void L02_MG2_Scales_TwentyOneOnEachPanWinsAndTheBucketsMoveToThePump()
    {
        Loc02MG02 mg = Open<Loc02MG02>(2);
        GameObject left = Loc02MG02Libra.Instance.transform.Find("L balance").gameObject, right = Loc02MG02Libra.Instance.transform.Find("R balance").gameObject;
        L02Scene.Drag(mg.buckets[4], left);   // the 8 on the wrong pan, then moved over
        Assert.Equal(8, Loc02MG02Libra.Instance.amountL);
        L02Scene.Drag(mg.buckets[4], right);
        // Moving the bucket takes its 8 off the left pan, so the left pan reads 0 again.
        Assert.Equal((0, 8), (Loc02MG02Libra.Instance.amountL, Loc02MG02Libra.Instance.amountR));
        // The left pan gets 7 + 7 + 7 = 21. The right pan gets 8 + 6 = 14, which is not yet a win,
        // and then 7 more for 21.
        foreach (int i in new[] { 0, 1, 2 }) L02Scene.Drag(mg.buckets[i], left);
        L02Scene.Drag(mg.buckets[3], right);
        Assert.False(States.mg02Done);
        L02Scene.Drag(mg.buckets[5], right);
        Assert.True(States.mg02Done);
        Assert.Equal(1, Done);
        // The test uses Unity's overloaded == here because it treats a destroyed prop as null.
        Assert.True(Loc02Buckets.Instance == null);
        Assert.True(Loc02Pump.Instance.waterBucket.activeSelf);
        AssertClosed<Loc02MG02>();
    }

    [Fact]
    public void L02_MG3_HiddenObjects_NineFoundShowTheKeyInTheGrass()
    {
        Loc02MG03 mg = Open<Loc02MG03>(3);
        // Only the buttons named "thing…" are counted. The pictures in the top row carry no
        // Button.
        Button[] things = mg.GetComponentsInChildren<Button>().Where(b => b.name.StartsWith("thing")).ToArray();
        Click(things[0].gameObject);
        Click(things[0].gameObject);   // a found thing counts once
        Assert.Equal("1 / 9", mg.counter.text);
        foreach (Button thing in things.Skip(1)) Click(thing.gameObject);
        Assert.True(States.mg03Done);
        // A win also moves quest Q203 to "active" in its inventory status and shows the grass key.
        Assert.Equal("active", Journal.Instance.GetQuestFromJournalByID("Q203").GetQuestInvStatus());
        Assert.True(Loc02Grass.Instance.key.activeSelf);
        Assert.False(Loc02Grass.Instance.mgPointer.activeSelf);
        Assert.Equal(1, Done);
        AssertClosed<Loc02MG03>();
    }

    [Fact]
    public void L02_MG4_Antenna_SixCombinationsGiveTheYellowBulbAndRemoveTheAntenna()
    {
        Loc02MG04 mg = Open<Loc02MG04>(4);
        Transform panel = mg.transform.Find("Panel");
        // The first code, 1111, is wrong. The six codes after it are the six combinations the game
        // needs.
        foreach (string code in new[] { "1111", "1234", "4321", "1324", "1423", "2314", "2431" })
            foreach (char digit in code) Click(panel.Find(digit.ToString()).gameObject);
        Assert.Contains("loc02_mg05_error", SoundManager.Instance.effectsSource.played);   // 1111
        Assert.True(mg.reward.activeSelf);
        // The win saves "Wait" under L2MG4 and counts as done, but mg04Done stays false until the
        // reward is taken.
        Assert.Equal("Wait", ProfileManager.Instance.GetString("L2MG4"));
        Assert.Equal(1, Done);

        mg.TakeItem();   // the reward's button: its bulb is no quest item yet
        Assert.False(States.mg04Done);
        // Once Q209 is in the journal, the second TakeItem gives the yellow bulb.
        Journal.Instance.AddNewQuestByID("Q209");
        mg.TakeItem();
        Engine.Frame();
        Assert.True(States.mg04Done);
        Assert.True(Inventory.Instance.isInventoryContainsItemAndCollected("ci_bulb_yellow"));
        // The antenna prop is destroyed, which Unity's == reports as null.
        Assert.True(Loc02Antenna.Instance == null);
        AssertClosed<Loc02MG04>();
    }

    [Fact]
    public void L02_MG5_Colours_RedGreenBlueYellowChecksOut()
    {
        Loc02MG05 mg = Open<Loc02MG05>(5);
        Transform buttons = mg.transform.Find("Buttons");
        // Pressing Check with the colours as they start plays the error sound.
        Click(buttons.Find("Check").gameObject);
        Assert.Contains("loc02_mg05_error", SoundManager.Instance.effectsSource.played);
        // Worked clicks: slot 2 up once, slot 3 up twice and slot 4 down once give red, green,
        // blue, yellow, and then Check is pressed.
        foreach (string arrow in new[] { "2 Up", "3 Up", "3 Up", "4 Down", "Check" }) Click(buttons.Find(arrow).gameObject);
        Assert.True(States.mg05Done);
        Assert.Contains("ACH_09", AchievementManager.Instance.achievements);
        Assert.Equal(1, Done);
        AssertClosed<Loc02MG05>();
    }
}
