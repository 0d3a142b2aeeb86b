/*
 * Drives each of Loc05's five mini-games on its own. Open builds the prefabs, enters Loc05 with
 * L05Scene.Build, loads game k and returns its component. Each test makes a wrong move, then the
 * winning moves, and checks the profile flag and what the scene shows. Closed waits out the close
 * and checks the win was counted once.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L05MiniGameTests : GameTest
{
    /// <summary>Into Loc05 with its mini-game prefabs, then opens mini-game k as its scene button does.</summary>
    static T Open<T>(int k) where T : Component
    {
        L05Scene.Prefabs();
        LocationScene.Enter("Loc05", L05Scene.Build);
        // LoadMG relies on the MiniGames/Loc05 prefabs that Prefabs registered just before.
        Loc05MGManager.Instance.LoadMG(k);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>The won game closes within two seconds and is counted once.</summary>
    static void Closed<T>() where T : Component
    {
        // 2.1 s in 0.1 s steps runs just past the two-second close.
        Engine.RunSeconds(2.1f, 0.1f);
        LocationScene.AssertClosedAndCounted<T>();
    }

    static bool Played(string sound) => SoundManager.Instance.effectsSource.played.Contains(sound);

    [Fact]
    public void L05_MG1_PictureEachPieceOnItsOwnPlaceShowsTheSphinxKey()
    {
        var mg = Open<Loc05MG01>(1);
        // Part 0 on slot 1 is refused; parts fit by matching index, part i on slot i for all 12.
        LocationScene.Drag(mg.parts[0], mg.slots[1]);
        Assert.True(mg.parts[0].activeSelf);   // not its place
        for (int i = 0; i < 12; i++) LocationScene.Drag(mg.parts[i], mg.slots[i]);
        Assert.True(ProfileManager.Instance.loc05States.mg01Done && Loc05Sphinx.Instance.key.activeSelf);
        Assert.Equal("active", Journal.Instance.GetQuestInvStatusByName("Q501"));
        Closed<Loc05MG01>();
    }

    [Fact]
    public void L05_MG2_TowersAllRingsOnTheThirdStickGiveTheMagicBall()
    {
        var mg = Open<Loc05MG02>(2);
        Loc05MG02Stick[] sticks = { mg.stick1, mg.stick2, mg.stick3 };
        // Move drags child 0 of a stick, the ring the game treats as the top, onto another stick.
        void Move(int from, int to) => LocationScene.Drag(sticks[from].transform.GetChild(0).gameObject, sticks[to].gameObject);
        // n rings go from one stick to another by moving n-1 to the spare stick, the largest
        // across, then the n-1 back on top; 5 rings take 2^5 - 1 = 31 moves.
        void Hanoi(int n, int from, int to, int via)
        {
            if (n == 0) return;
            Hanoi(n - 1, from, via, to);
            Move(from, to);
            Hanoi(n - 1, via, to, from);
        }
        // Ring 1 goes to stick 1, ring 2 is refused there both by drag and by grab-and-release, so
        // stick 1 holds one ring; ring 1 then goes back to stick 0 before the full solve.
        Move(0, 1);
        Move(0, 1);   // ring 2 may not go on ring 1
        GameObject ring2 = sticks[0].transform.GetChild(0).gameObject;
        ring2.GetComponent<Loc05MG02Circle>().Grab();
        ring2.transform.position = sticks[1].transform.position;
        Loc05MG02Circle.Release();   // nor by the gamepad
        Assert.Equal(1, sticks[1].transform.childCount);
        Move(1, 0);
        Hanoi(5, 0, 2, 1);
        Assert.True(ProfileManager.Instance.loc05States.mg02Done && Loc05Toy.Instance.magicBall.activeSelf);
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q507"));
        Closed<Loc05MG02>();
    }

    [Fact]
    public void L05_MG3_NotesSixSequencesRepeatedOpenTheJukebox()
    {
        var mg = Open<Loc05MG03>(3);
        var panel = Loc05MG03ButtonPanel.Instance;
        // Button i is wired to SetNote(i), so each digit of a round string names a button: '3' -
        // '0' = 3.
        L05Scene.Wire(panel.buttons, panel.SetNote);
        void Play(string notes)
        {
            // Each round first waits 10.1 s for the notes to be shown, then clicks the digits.
            Engine.RunSeconds(10.1f, 0.5f);
            foreach (char note in notes) LocationScene.Click(panel.buttons[note - '0'].gameObject);
        }
        LocationScene.Click(panel.buttons[5].gameObject);
        Assert.False(Played("loc05_mg03_click"));   // locked while the notes show
        Play("5");
        // The second round is 1 then 0, so "01" plays the error sound and the step counter drops
        // back to 0.
        Play("01");
        Assert.True(Played("loc05_mg03_error"));
        Assert.Equal("0", mg.currentStep.text);   // back one round
        // The rounds grow by one note each, from one to six; "5" and "10" are played again after
        // the reset.
        foreach (string round in new[] { "5", "10", "243", "4532", "53241", "042531" }) Play(round);
        Assert.True(ProfileManager.Instance.loc05States.mg03Done && Loc05Jukebox.Instance.opened.activeSelf);
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q511"));
        Closed<Loc05MG03>();
    }

    [Fact]
    public void L05_MG4_LightSetsSevenRoundsFillTheBlueContainer()
    {
        var mg = Open<Loc05MG04>(4);
        L05Scene.Wire(mg.buttons.Select(b => b.GetComponent<Button>()).ToList(), mg.WriteCombination);
        void Press(params int[] keys)
        {
            // Waits 2.6 s before each round's keys.
            Engine.RunSeconds(2.6f, 0.1f);
            foreach (int key in keys) LocationScene.Click(mg.buttons[key]);
        }
        // 2,3,4 is a wrong first try; the seven rounds after it, of three to six keys each, match
        // the seven lights built for MG4.
        Press(2, 3, 4);
        Assert.True(Played("loc05_mg04_error"));
        Press(5, 3, 2);
        Press(0, 1, 2);
        Press(2, 3, 6, 9);
        Press(6, 5, 4, 3);
        Press(7, 6, 5, 3, 2);
        Press(8, 7, 5, 4, 3);
        Press(4, 5, 7, 8, 1, 6);
        var energy = Loc05EnergyContainers.Instance;
        Assert.True(ProfileManager.Instance.loc05States.mg04Done && energy.blueFill.fillAmount == 1f);
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q512") && Journal.Instance.GetQuestTakenStatusByID("Q516"));
        Closed<Loc05MG04>();
        // The panel must compare equal to null after the close, as Unity's == does for a destroyed
        // object.
        Assert.True(energy.panel == null);
    }

    [Fact]
    public void L05_MG5_DialLock3210OpensTheCapsule()
    {
        var mg = Open<Loc05MG05>(5);
        void Turn(string button, int times = 1)
        {
            for (int i = 0; i < times; i++) LocationScene.Click(mg.buttons.Find(b => b.name == button).gameObject);
        }
        Turn("Down 4");
        // Dials start at 0 and wrap, so Down on dial 4 turns 0 into 9.
        Assert.Equal("0009", mg.currentNumber);
        Turn("Up 4");
        // Up 4 returns dial 4 to 0; dials 1 and 2 then read 3 and 2, "3200", which is not yet the
        // code, and one Up 3 makes "3210".
        Turn("Up 1", 3);
        Turn("Up 2", 2);
        Assert.False(ProfileManager.Instance.loc05States.mg05Done);
        Turn("Up 3");
        Assert.True(ProfileManager.Instance.loc05States.mg05Done && !Loc05TinyDancer.Instance.capsule.activeSelf);
        Turn("Down 4"); Turn("Up 4");   // blocked until it closes
        Closed<Loc05MG05>();
    }
}
