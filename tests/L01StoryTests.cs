/*
 * Plays the Loc01 quest chain from the tutorial to the machine part as one story test. Build
 * creates the scene's props, slots and collectables and records each under its name in o. Click,
 * Take and Use then look those objects up by name. The test registers the mini-games it opens and
 * enters the location with Build. It then walks the quests in order, with two reloads along the
 * way, and asserts on the saved states, journal entries, played sounds, music and the final scene
 * switch.
 */
using System;
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L01StoryTests : GameTest
{
    /// <summary>
    /// An expression-bodied property, so each access reads the current profile's loc01States again,
    /// including after LeaveAndComeBack.
    /// </summary>
    static Loc01States States => ProfileManager.Instance.loc01States;
    static Journal J => Journal.Instance;
    /// <summary>
    /// Name-to-object map filled by Obj and Add; assigning through the indexer means a later object
    /// with the same name replaces the earlier entry.
    /// </summary>
    readonly Dictionary<string, GameObject> o = new Dictionary<string, GameObject>();

    /// <summary>
    /// Creates the object with no parent and the given components, stores it in o under its name,
    /// and returns it.
    /// </summary>
    GameObject Obj(string name, params Type[] with) => o[name] = LocationScene.Obj(name, null, with);

    /// <summary>
    /// A collectable is an Image plus CollectableItem; passing active false keeps it hidden until a
    /// quest step shows it, as with ci_honey and ci_machine_key.
    /// </summary>
    GameObject Item(string name, bool active = true)
    {
        GameObject item = Obj(name, typeof(Image), typeof(CollectableItem));
        item.SetActive(active);
        return item;
    }

    T Add<T>(string name, Action<T> set = null, params Type[] with) where T : Component
    {
        // Records the component's GameObject in o so Click and Use can reach props by the same
        // name.
        T c = L01Scene.Add(name, set, with);
        o[name] = c.gameObject;
        return c;
    }

    /// <summary>The scene objects the chain uses, slots and quest givers named as the data names them.</summary>
    void Build()
    {
        // giverSlot adds Button and QuestGiver to a plain slot, so clicking it takes its quest and
        // dropping an item on it works too.
        Type[] slot = { typeof(Image), typeof(Slot) }, giverSlot = { typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot) };
        GameObject stick = Obj("Q101_Stick", giverSlot), point = Item("ci_point"), nail = Item("ci_nail");
        // Both start with CollectableItem disabled; the test takes them only after clicking the
        // stick and after the hint.
        point.GetComponent<CollectableItem>().enabled = nail.GetComponent<CollectableItem>().enabled = false;
        Add<Loc01Tutorial>("Loc01Tutorial", t => { t.stick = stick; t.pointer = point; t.nail = nail; });
        GameObject pointer = Obj("Q101_2_Pointer", typeof(Image), typeof(Button), typeof(Slot));
        // Starts hidden; the test expects it active once Q101 is done.
        pointer.SetActive(false);
        Add<Loc01APointer>("Loc01APointer", p => { p.stick = stick; p.pointer = pointer; });
        Add<Loc01Closet>("QG_ClosetDoor", c => { c.doorClosed = Obj("doorClosed", typeof(Button)); c.doorLight = Obj("doorLight", typeof(Image), typeof(Button)); });
        Item("ci_plug");
        Obj("Q109_Socket", slot);
        Add<Loc01Plug>("Loc01Plug");

        // Loose collectables that the later steps take from the scene.
        foreach (string name in new[] { "ci_hook", "ci_stick", "ci_step", "ci_rope", "ci_lense", "ci_lamp", "ci_wire", "ci_battery", "ci_lever", "ci_key_card" }) Item(name);
        Add<Loc01Stairs>("Loc01Stairs", s => { s.stairsSmall = Obj("Q107b_Stairs", slot); s.stairsEmpty = Obj("Q108_Stairs", typeof(Image), typeof(Button), typeof(Slot)); });
        Add<AreaBPointUp>("AreaBPointUp");
        Add<Caterpillar>("Caterpillar", c => c.caterpillarIdle = Obj("Q115_Caterpillar", typeof(Image), typeof(Button), typeof(QuestGiver)));

        // The collection expression appends Animator to the giver-slot components, giving the
        // telescope prop five components.
        Add<Loc01Telescope>("Q111_Telescope", t => { t.slot = Obj("telescopeSlot", typeof(Button)); t.honey = Item("ci_honey", false); }, [.. giverSlot, typeof(Animator)]);
        var nutSlots = new List<GameObject>();
        for (int i = 1; i <= 5; i++)
        {
            nutSlots.Add(Obj("Q103_Nut" + i, typeof(Image), typeof(CanvasGroup), typeof(Slot)));
            // The five nuts all share the name "nut", so they bypass o; each is tied to its slot
            // through the numbered tag and its slot field.
            GameObject nut = LocationScene.Obj("nut", null, typeof(Animator), typeof(Loc01TinNut));
            nut.tag = "loc01 - Q103_Nut" + i;
            nut.GetComponent<Loc01TinNut>().slot = nutSlots[i - 1];
        }
        // nutSlots holds Q103_Nut1 to Q103_Nut5 in order, the same order in which the nuts were
        // linked.
        Add<Loc01Tin>("Loc01Tin", t => { t.tinClosed = Obj("Q103_Tin", typeof(Image), typeof(Button)); t.nutSlots = nutSlots; });
        Add<Loc01Flower>("Loc01Flower", f => f.machineKey = Item("ci_machine_key", false));
        Obj("Q104_Flower", slot);

        GameObject jar = Obj("jar", typeof(Image), typeof(Button), typeof(AreaAJar));
        // The switchboard's own Button comes from giverSlot, so the test's Click on
        // Q105_Switchboard reaches the handler stored here.
        Add<Loc01Switchboard>("Q105_Switchboard", b => { b.button = b.GetComponent<Button>(); b.jar = jar; }, giverSlot);
        Add<Loc01Cabin>("Q102_Cabin", null, typeof(Image), typeof(Animator), typeof(Slot));
        Add<LeversManager>("LeversManager", l =>
        {
            l.leverRed = Obj("leverRed", typeof(Button));
            l.leverYellow = Obj("leverYellow", typeof(Button));
            l.leverGreen = Obj("leverGreen", typeof(Button));
            l.leverSlot = Obj("Q112_LeverSlot", giverSlot);
        });
        Add<Loc01Computer>("computer", null, typeof(Image), typeof(Button));
        Add<Loc01LeverManagerAreaA>("LeverA", l => l.lever = Obj("lever", typeof(Animation)));
        Add<Loc01Safe>("Loc01Safe", s => s.machinePart = Obj("machinePart", typeof(Button)).GetComponent<Button>());
        Obj("Q110_Safe", slot);
        Camera.main.GetComponent<Loc01SmoothCamera2D>().AreaDGO.SetActive(false);   // area D's overlay starts hidden
        Add<Loc01DDrawer>("Loc01DDrawer");
    }

    void Click(string name)
    {
        // Invokes the button's listeners directly instead of a pointer click, then runs one frame
        // so anything started by the click gets its first update.
        o[name].GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }

    void Take(string item)
    {
        // One frame before the click, then 1.2 seconds in 0.1-second steps, so the item has
        // reached the inventory before a Use drops it.
        Engine.Frame();
        Engine.Click(o[item]);
        Engine.RunSeconds(1.2f, 0.1f);
    }

    /// <summary>
    /// Unlike L02Scene.Use, this only drops; the item must already be in the inventory.
    /// </summary>
    void Use(string item, string slot) => LocationScene.Drop(item, o[slot]);

    [Fact]
    public void L01_Q_FromTheTutorialToTheMachinePartWithAReloadBetweenTheRungsAndTheRopes()
    {
        // Prefabs for mini-games 1, 2, 3 and 5 must be registered before Enter, because the chain
        // opens those games.
        L01Scene.RegisterMG1();
        L01Scene.RegisterMG2();
        L01Scene.RegisterMG3();
        L01Scene.RegisterMG5();
        L01Scene.Enter(Build);
        // The effects source records each played sound name here; later assertions search this
        // same list.
        List<string> sounds = SoundManager.Instance.effectsSource.played;

        // Tutorial: the stick gives Q101 and frees the pointer; the hint frees the nail.
        Click("Q101_Stick");
        Take("ci_point");
        Use("ci_point", "Q101_Stick");
        Assert.True(States.Q101Done && o["Q101_2_Pointer"].activeSelf && J.GetQuestTakenStatusByID("Q101_2"));
        HintManager.Instance.hintButton.onClick.Invoke();
        Take("ci_nail");
        Use("ci_nail", "Q101_Stick");
        // The wrong slot only plays the error sound; the nail stays in the inventory for the next
        // drop.
        Assert.Contains("task_item_use_wrong", sounds);
        Use("ci_nail", "Q101_2_Pointer");
        Assert.True(States.Q101_2Done);
        Assert.Equal(2, States.CameraArea);
        Loc01SmoothCamera2D.Instance.ChangeLocation(1);
        Click("Q101_2_Pointer");   // the pointer now leads to B
        Assert.Equal("AreaB", HintManager.Instance.currentArea);

        // Closet: its door gives Q109; the plug in the socket ends the tutorial; the lit door opens its panel.
        Click("doorClosed");
        Take("ci_plug");
        Use("ci_plug", "Q109_Socket");
        Assert.True(States.Q109Done && States.tutorial && J.GetQuestTakenStatusByID("Q107"));
        Click("doorLight");
        Assert.True(Loc01HiddenPanelsManager.Instance.bCloset.activeSelf);
        Assert.Equal("hidden_panels_background", SoundManager.Instance.GetBackgroundMusicName());
        Loc01HiddenPanelsManager.Instance.HideTargetPanel();
        Assert.Equal("loc01_area_B_ambient", SoundManager.Instance.GetBackgroundMusicName());

        // Ladder: hookstick on the small stairs (Q107b), the rungs, then a reload before the ropes (Q108).
        Take("ci_hook");
        Take("ci_stick");
        // After both parts are taken the test waits a further 1.2 seconds, then drops hookstick,
        // an item it never takes by itself.
        Engine.RunSeconds(1.2f);
        Use("hookstick", "Q107b_Stairs");
        Take("ci_step");
        Use("ci_step", "Q108_Stairs");
        // Reloads between the rungs and the ropes; the four assertions after this check that the
        // stairs, pointer, plug and hint area come back as saved.
        LocationScene.LeaveAndComeBack("Loc01");
        Assert.True(Loc01Stairs.Instance.stairsFull.activeSelf);
        Assert.True(o["Q108_Stairs"].activeSelf && !o["Q107b_Stairs"].activeSelf);
        Assert.True(o["Q101_2_Pointer"].activeSelf && Loc01Plug.Instance.plug.activeSelf);
        Assert.Equal("AreaB", HintManager.Instance.currentArea);
        Take("ci_rope");
        Use("ci_rope", "Q108_Stairs");
        Assert.True(States.Q108Done);
        Assert.Equal(3, States.CameraArea);

        // The drawer's panel from C, as a hint opens it: the camera goes by B to A and D's overlay, then the drawer opens.
        Loc01HiddenPanelsManager.Instance.ShowSublocByName("dDrawer");
        Engine.RunSeconds(1.2f);
        Assert.True(Loc01SmoothCamera2D.Instance.AreaDGO.activeSelf);
        Assert.Equal("AreaD", HintManager.Instance.currentArea);
        Loc01DDrawer drawer = o["Loc01DDrawer"].GetComponent<Loc01DDrawer>();
        drawer.Open();   // its button
        Assert.True(drawer.open.activeSelf && !drawer.closed.activeSelf);
        Loc01HiddenPanelsManager.Instance.HideTargetPanel();
        Loc01SmoothCamera2D.Instance.GoToArea("AreaC");
        Engine.RunSeconds(1.2f);
        Assert.Equal(3, States.CameraArea);

        // Telescope (Q111) and its pipes game (MG3); honey on the flower (Q104); the key on the five nuts (Q103).
        Click("Q111_Telescope");
        Take("ci_lense");
        Use("ci_lense", "Q111_Telescope");
        Assert.True(States.Q111Done);
        // The telescope slot's button opens the pipes game, which SolveMG3 completes; the
        // 2.1-second wait comes before ci_honey is taken.
        Loc01Telescope.Instance.slot.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        L01Scene.SolveMG3();
        Engine.RunSeconds(2.1f);
        Take("ci_honey");
        Use("ci_honey", "Q104_Flower");
        Assert.True(States.Q104Done && o["ci_machine_key"].activeSelf);
        Take("ci_machine_key");
        // The same key is dropped on all five nut slots in turn; only after the extra 2.1 seconds
        // is Q103 checked.
        for (int i = 1; i <= 5; i++) Use("ci_machine_key", "Q103_Nut" + i);
        Engine.RunSeconds(2.1f);
        Assert.True(States.Q103Done && Loc01Tin.Instance.tinOpen.activeSelf && J.GetQuestTakenStatusByID("Q105"));

        // Switchboard: the lamp (Q105), then its wires game, skipped (MG1), opens the cabin for wire and battery (Q102, Q117).
        Take("ci_lamp");
        Use("ci_lamp", "Q105_Switchboard");
        Click("Q105_Switchboard");
        // The single skip here is what the following assertion expects Stat(true) to count as 1.
        LocationScene.SkipOpenMiniGame();
        Assert.True(States.mg01Done && J.GetQuestDoneStatusByID("Q106") && Loc01Cabin.Instance.doorOpen.activeSelf);
        Assert.Equal(1, L01Scene.Stat(true));
        Take("ci_wire");
        Take("ci_battery");
        Use("ci_wire", "Q102_Cabin");
        Use("ci_battery", "Q102_Cabin");
        Assert.True(States.Q102Done && States.Q117Done);
        LocationScene.LeaveAndComeBack("Loc01");   // Q102 done before the reload, Q116 after it

        // Lever panel: the yellow lever (Q112), then red, yellow, green (Q113) after one wrong order.
        Click("Q112_LeverSlot");
        Take("ci_lever");
        Use("ci_lever", "Q112_LeverSlot");
        LeversManager levers = LeversManager.Instance;
        // First a wrong order (red, green, yellow) that must leave the red lamp off, then the
        // right order (red, yellow, green) that completes Q113.
        levers.LowerRedLever();
        levers.LowerGreenLever();
        levers.LowerYellowLever();
        Assert.False(levers.lampRed.activeSelf);
        levers.LowerRedLever();
        levers.LowerYellowLever();
        levers.LowerGreenLever();
        Assert.True(States.Q113Done && J.GetQuestTakenStatusByID("Q114"));

        // Disks game: the key card (Q116), then the disks; the caterpillar's Q115 and the computer's code (MG5).
        Loc01MGManager.Instance.LoadMG(2);
        Engine.Frame();
        L1MG2Manager mg2 = L1MG2Manager.Instance;
        mg2.slot.GetComponent<Button>().onClick.Invoke();
        Take("ci_key_card");
        LocationScene.Drop("ci_key_card", mg2.slot);
        L1MG2ButtonController disks = mg2.GetComponent<L1MG2ButtonController>();
        // One yellow and two green rotations, then DestroyMG closes the game before Q116 and Q115
        // are checked.
        disks.RotateObject("Yellow");
        disks.RotateObject("Green");
        disks.RotateObject("Green");
        mg2.DestroyMG();
        Assert.True(States.Q116Done && J.GetQuestFromJournalByID("Q115").GetQuestInvStatus() == "active");
        Click("Q115_Caterpillar");
        Click("computer");
        Engine.Frame();
        L01Scene.Type("6192");
        // The 2.5-second wait after typing the code comes before Q115 and mini-game 5 are checked
        // as done.
        Engine.RunSeconds(2.5f);
        Assert.True(States.Q115Done && States.mg05Done);

        // Lever A moves the cabin (Q114); the caterpillar in C gives the safe key, once; the key opens the safe (Q110).
        Loc01LeverManagerAreaA.Instance.LowerLever();
        Assert.True(States.Q114Done && J.GetQuestTakenStatusByID("Q110") && Loc01Cabin.Instance.GetComponent<Animator>().GetBool("Move1"));
        for (int i = 0; i < 4; i++) Click("Q108_Stairs");   // C, B, C, B, C
        // Across the four stair clicks, the caterpillar's key-giving sound must have played
        // exactly once.
        Assert.Single(sounds.FindAll(s => s == "loc01_worm_give_a_key"));
        Engine.RunSeconds(1.2f);
        // ci_safe_key is never taken with Take; the caterpillar gives it, and the 1.2 seconds
        // before lets it reach the inventory.
        Use("ci_safe_key", "Q110_Safe");
        Assert.True(States.Q110Done && Loc01Safe.Instance.doorOpened.activeSelf);

        // The machine part ends the level: the cabin's second move, then the next location.
        Loc01Safe.Instance.machinePart.onClick.Invoke();
        Assert.Equal("Taken", ProfileManager.Instance.GetString("Loc01Part"));
        // Polls for up to 6 seconds until the Chapter scene is active; the saved scene should then
        // be Loc02.
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter", 6f));
        Assert.Equal("Loc02", ProfileManager.Instance.GetScene());
        Assert.Contains("ACH_06", AchievementManager.Instance.achievements);
    }
}
