/*
 * Plays five Loc01 mini-games with the L01Scene helpers. Each case registers its mini-game and
 * builds the scene objects its win changes. It then sets the quest state an earlier step would
 * leave and loads the game through Loc01MGManager. After solving it, the case checks the
 * loc01States flags, quests and L01Scene.Stat, and that the game closes after the win. MG2 is
 * played in both orders of key card and disks, and both must show the code when it is reopened.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L01MiniGameTests : GameTest
{
    /// <summary>
    /// The profile is read again on every access, so the states are always the current ones.
    /// </summary>
    static Loc01States States => ProfileManager.Instance.loc01States;

    [Fact]
    public void L01_MG1_WiresConnectedInOrderLightTheSwitchboardAndOpenTheCabin()
    {
        L01Scene.RegisterMG1();
        AreaAJar jar = null;
        Loc01Cabin cabin = null;
        L01Scene.Enter(() =>
        {
            jar = L01Scene.Add<AreaAJar>("jar", null, typeof(Image), typeof(Button));
            L01Scene.Add<Loc01Switchboard>("Q105_Switchboard", b => b.jar = jar.gameObject);
            cabin = L01Scene.Add<Loc01Cabin>("cabin", null, typeof(Animator));
        });
        Journal.Instance.AddNewQuestByID("Q106");   // as the lamps put on the switchboard (Q105) do
        Loc01MGManager.Instance.LoadMG(1);
        Engine.Frame();
        L1MG1Manager mg = Object.FindObjectOfType<L1MG1Manager>();
        L01Scene.SolveMG1();
        Assert.True(mg.greenLightImage.activeSelf && States.mg01Done);
        Assert.True(Journal.Instance.GetQuestDoneStatusByID("Q106") && Journal.Instance.GetQuestTakenStatusByID("Q102"));
        Assert.NotNull(jar.GetComponent<AreaChanger>());
        Assert.True(cabin.doorOpen.activeSelf);
        Assert.Equal(1, L01Scene.Stat(false));
        L01Scene.AssertClosesAfterWin<L1MG1Manager>();
        Loc01MGManager.Instance.LoadMG(1);   // done: it does not open again
        Engine.Frame();
        Assert.Null(Object.FindObjectOfType<L1MG1Manager>());
    }

    /// <summary>The mirror's game opened with the switchboard done (MG1) and the key card in the scene.</summary>
    static L1MG2Manager OpenMG2(out GameObject card)
    {
        L01Scene.RegisterMG2();
        GameObject keyCard = null;
        // A lambda cannot capture an out parameter, so the card goes through a local first.
        L01Scene.Enter(() => keyCard = LocationScene.Obj("ci_key_card", null, typeof(Image), typeof(CollectableItem)));
        card = keyCard;
        Journal.Instance.SetQuestDoneByID("Q106");   // as the switchboard game (MG1) does
        Loc01MGManager.Instance.LoadMG(2);
        Engine.Frame();
        return L1MG2Manager.Instance;
    }

    [Fact]
    public void L01_MG2_KeyCardOpensTheMirrorThenEqualDisksShowTheCodeAndStaySolved()
    {
        L1MG2Manager mg = OpenMG2(out GameObject card);
        GameObject skip = SkipMG.Instance.skipButton.gameObject;
        Engine.RunSeconds(61f, 0.5f);
        Assert.False(skip.activeSelf);   // no skip before the mirror opens
        mg.slot.GetComponent<Button>().onClick.Invoke();   // its QuestGiver
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q116"));
        // The card must be collected and its fly-in awaited before it can be dropped on the mirror
        // slot.
        Engine.Click(card);
        Engine.RunSeconds(1.2f);
        LocationScene.Drop("ci_key_card", mg.slot);
        // The slot is destroyed on use, and Unity's == reports it as null.
        Assert.True(States.Q116Done && mg.mirrorOpen.activeSelf && mg.slot == null);
        Assert.Equal("open", States.mg02Status);
        // Only once the mirror is open does the timer show the skip button.
        Engine.RunSeconds(61f, 0.5f);
        Assert.True(skip.activeSelf);

        L1MG2ButtonController disks = mg.GetComponent<L1MG2ButtonController>();
        disks.RotateObject("Yellow");
        disks.RotateObject("Green");
        // Two turns are not a solution; the third Green turn wins.
        Assert.False(mg.win);
        disks.RotateObject("Green");
        Assert.True(mg.win && mg.codeGO.activeSelf && !mg.redButton.interactable);
        // The win moves the status from "open" to "wait", and the reopened game reads this saved
        // status.
        Assert.Equal("wait", States.mg02Status);
        Assert.Equal(1, L01Scene.Stat(false));

        mg.DestroyMG();
        Engine.Frame();
        Loc01MGManager.Instance.LoadMG(2);
        Engine.Frame();
        // A fresh instance shows the solved look from the saved state, not from the old object.
        Assert.NotSame(mg, L1MG2Manager.Instance);
        Assert.True(L1MG2Manager.Instance.codeGO.activeSelf && !L1MG2Manager.Instance.greenButton.interactable);
    }

    [Fact]
    public void L01_MG2_DisksSolvedBeforeTheKeyCardStaySolvedOnceItIsIn()
    {
        L1MG2Manager mg = OpenMG2(out GameObject card);
        L1MG2ButtonController disks = mg.GetComponent<L1MG2ButtonController>();
        disks.RotateObject("Yellow");
        disks.RotateObject("Green");
        disks.RotateObject("Green");
        Assert.Equal("wait", States.mg02Status);
        mg.slot.GetComponent<Button>().onClick.Invoke();   // its QuestGiver
        Engine.Click(card);
        Engine.RunSeconds(1.2f);
        LocationScene.Drop("ci_key_card", mg.slot);
        Assert.True(States.Q116Done && mg.mirrorOpen.activeSelf);
        // Inserting the card keeps "wait", instead of resetting it to "open".
        Assert.Equal("wait", States.mg02Status);
        Engine.RunSeconds(61f, 0.5f);
        Assert.False(SkipMG.Instance.skipButton.gameObject.activeSelf);   // no skip for solved disks

        mg.DestroyMG();
        Engine.Frame();
        Loc01MGManager.Instance.LoadMG(2);
        Engine.Frame();
        Assert.True(L1MG2Manager.Instance.codeGO.activeSelf && !L1MG2Manager.Instance.greenButton.interactable);
    }

    [Fact]
    public void L01_MG3_AlignedPipesRepairTheTelescopeShowTheHoneyAndFreeTheNuts()
    {
        L01Scene.RegisterMG3();
        Loc01Telescope telescope = null;
        GameObject nut = null;
        L01Scene.Enter(() =>
        {
            telescope = L01Scene.Add<Loc01Telescope>("Q111_Telescope", t => t.slot = LocationScene.Obj("slot", null, typeof(Button)), typeof(Animator));
            nut = LocationScene.Obj("Q103_Nut1", null, typeof(CanvasGroup));
            // The tin is given a single nut slot, whose CanvasGroup is checked after the win.
            L01Scene.Add<Loc01Tin>("tin", t => { t.tinClosed = LocationScene.Obj("Q103_Tin", null, typeof(Button)); t.nutSlots = new List<GameObject> { nut }; });
        });
        Loc01MGManager.Instance.LoadMG(3);
        Engine.Frame();
        L01Scene.SolveMG3();
        // The telescope's slot is destroyed by the win, so Unity's == reports null.
        Assert.True(States.mg03Done && telescope.honey.activeSelf && telescope.slot == null);
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q103") && Journal.Instance.GetQuestTakenStatusByID("Q104"));
        Assert.True(nut.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Contains("ACH_03", AchievementManager.Instance.achievements);
        Assert.Equal(1, L01Scene.Stat(false));
        L01Scene.AssertClosesAfterWin<L1MG3Manager>();
    }

    [Fact]
    public void L01_MG4_DialsTurnedToZeroLightTheButtonAndTheMonitor()
    {
        L01Scene.RegisterMG4();
        Loc01Monitor monitor = null;
        L01Scene.Enter(() => monitor = L01Scene.Add<Loc01Monitor>("monitor", null, typeof(Image), typeof(Button)));
        monitor.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        L1MG4Manager mg = L1MG4Manager.Instance;
        // Checking with the dials unset gives a wrong answer.
        mg.CheckWin();   // the red button, dials unset
        Assert.Contains("loc01_mg04_wrong", SoundManager.Instance.effectsSource.played);
        foreach (L1MG4Button knob in Object.FindObjectsOfType<L1MG4Button>())
            for (int i = 0; i < 20 && (i == 0 || knob.transform.eulerAngles.z != 0); i++)
                knob.Rotate();
        Assert.True(mg.win && !mg.redButton.GetComponent<Button>().interactable);
        // The win is saved only after a delay, so mg04Done and the monitor message appear 1.1 s
        // later.
        Assert.False(States.mg04Done);
        Engine.RunSeconds(1.1f);
        Assert.True(States.mg04Done && monitor.successMessage.activeSelf);
        Assert.Equal(1, L01Scene.Stat(false));
        L01Scene.AssertClosesAfterWin<L1MG4Manager>();
    }

    [Fact]
    public void L01_MG5_CodeOpensTheComputerAndDoesQ115()
    {
        L01Scene.RegisterMG5();
        Loc01Computer computer = null;
        L01Scene.Enter(() =>
        {
            computer = L01Scene.Add<Loc01Computer>("computer", null, typeof(Image), typeof(Button));
            L01Scene.Add<Caterpillar>("caterpillar");
        });
        Journal.Instance.AddNewQuestByID("Q115");   // as the caterpillar's QuestGiver does
        Loc01MGManager.Instance.LoadMG(5);
        Engine.Frame();
        L1MG5Manager mg = Object.FindObjectOfType<L1MG5Manager>();
        L01Scene.Type("1234");
        // A wrong code plays the wrong-digits sound and shows wrongCodeText.
        mg.CheckCode();
        Assert.Contains("loc01_mg05_digits_wrong", SoundManager.Instance.effectsSource.played);
        Assert.True(mg.wrongCodeText.activeSelf);
        // No CheckCode call follows, so typing the right digits alone completes Q115. codeText
        // shows them spaced.
        L01Scene.Type("6192");
        Assert.Equal("6 1 9 2", mg.codeText.text);
        Assert.True(States.Q115Done && computer.successMessage.activeSelf && !computer.GetComponent<Button>().interactable);
        Engine.RunSeconds(0.4f);
        // After 0.4 s both mg05Done and mg02Done are set.
        Assert.True(States.mg05Done && States.mg02Done);
        Assert.Equal(1, L01Scene.Stat(false));
        L01Scene.AssertClosesAfterWin<L1MG5Manager>();
    }
}
