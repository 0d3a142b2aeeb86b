/*
 * Builds Loc04 for tests: Enter creates the mini-game prefabs, then passes part-building
 * callbacks, optionally one early, to LocationScene.Enter. Each part method adds a location
 * behaviour with GameHost.Add, then names, fills and sets up its child objects through Set. Story
 * builds all parts under the hidden panels, the solvers play two mini-games, and Take collects
 * items one at a time.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Loc04's scene parts (each test builds the ones it needs) on top of LocationScene, the
/// mini-game prefabs MiniGames/Loc04/MG1..MG4 and MG6, and the player's moves in those games.
/// </summary>
public static class L04Scene
{
    /// <summary>
    /// Component list for a plain quest slot; GiverOf adds Button and QuestGiver, so a giver is
    /// also a slot.
    /// </summary>
    static readonly Type[] SlotOf = { typeof(Image), typeof(Slot) };
    static readonly Type[] GiverOf = { typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot) };

    /// <summary>Into Loc04 with its prefabs and the given parts; early parts start before the location's managers.</summary>
    public static void Enter(Action parts, Action early = null)
    {
        Prefabs();
        // early is passed on unchanged, for parts that must exist before the managers start.
        LocationScene.Enter("Loc04", parts, early);
    }

    /// <summary>Collects a scene item (it flies to its inventory window).</summary>
    public static void Take(params string[] items)
    {
        // Waits 1.2 seconds after every click, so each item's flight ends before the next item is
        // clicked.
        foreach (string item in items) { Engine.Click(LocationScene.Named(item)); Engine.RunSeconds(1.2f, 0.1f); }
    }

    static T Add<T>(string name, params Type[] with) where T : Component
    {
        T c = GameHost.Add<T>(null, with);
        // A null name keeps the name GameHost.Add gave.
        if (name != null) c.name = name;
        return c;
    }

    /// <summary>A filled child given its scene name, components and state.</summary>
    static GameObject Set(GameObject go, string name, bool active, params Type[] with)
    {
        if (name != null) go.name = name;
        // Components are added before the active state is set, so a hidden object still gets them
        // all.
        foreach (Type t in with) go.AddComponent(t);
        go.SetActive(active);
        return go;
    }

    static GameObject Item(string name, Transform parent = null, bool active = true) => Set(LocationScene.Obj(name, parent, typeof(Image), typeof(CollectableItem)), null, active);

    public static void Lighthouse()
    {
        Loc04Lighthouse l = Add<Loc04Lighthouse>(null, typeof(Animator));
        // The test clicks this Button to open the ring mini-game.
        l.closed.AddComponent<Button>();
    }

    public static void Floor()
    {
        Loc04Floor f = Add<Loc04Floor>(null);
        Set(f.slot, "Q409_Floor", true, SlotOf);
        // The pile and the fixed floor start hidden; the MG2 test expects fixedFloor active once
        // solved.
        Set(f.pileOfParts, null, false, typeof(Button));
        Set(f.fixedFloor, null, false);
        Add<Loc04TicketWindow>(null).button.AddComponent<Button>();
    }

    /// <summary>
    /// The signal light starts off, so clicking the panel does not open MG3 until it is turned on.
    /// </summary>
    public static void SignalPanel() => Add<Loc04SignalPanel>("Q411_SignalPanel", SlotOf.Append(typeof(Button)).ToArray()).signalLight.SetActive(false);

    public static void Navigation()
    {
        Loc04NavigationPanel n = Add<Loc04NavigationPanel>(null);
        n.navigationPanel.gameObject.SetActive(true);
        n.navigationPanelDone.SetActive(false);
    }

    /// <summary>The control panel with its four glass pieces (built early: the manager's Start replays saved steps on it).</summary>
    public static void ControlPanel()
    {
        Loc04ControlPanel c = Add<Loc04ControlPanel>(null, typeof(Animator));
        // Four inactive glass children; the MG4 test expects glass[0] shown afterwards.
        for (int i = 0; i < 4; i++) c.glass.Add(Set(LocationScene.Obj("glass", c.transform), null, false));
    }

    /// <summary>Every part of the station the story goes through, and its scene items.</summary>
    public static void Story()
    {
        var panels = UnityEngine.Object.FindObjectOfType<Loc04HiddenPanelsManager>();
        // Reads a public panel field by name, hides it and returns its transform so items can be
        // parented under it; a misspelt field name makes GetField return null and throws here.
        Transform P(string field) { var go = (GameObject)typeof(Loc04HiddenPanelsManager).GetField(field).GetValue(panels); go.SetActive(false); return go.transform; }
        Transform aBurrel = P("aBurrel"), aDrawer = P("aDrawer"), bCase = P("bCase"), bCupboard = P("bCupboard"), bBugWindow = P("bBugWindow"), cBox = P("cBox"), cCase = P("cCase"), dBag = P("dBag"), dBucket = P("dBucket");
        UnityEngine.Object.FindObjectOfType<Loc04Camera>().entranceAtoB.SetActive(false);
        Lighthouse(); Floor(); SignalPanel(); Navigation();

        Loc04Engine engine = Add<Loc04Engine>(null, typeof(Animator));
        Set(engine.lever, null, false, typeof(Button));
        engine.cover.SetActive(false);
        LocationScene.Obj("Q404_Engine", null, SlotOf);
        LocationScene.Obj("Q401_FanPlace", null, GiverOf);
        Loc04PaperShip ship = Add<Loc04PaperShip>(null, typeof(Animator));
        Set(ship.scissors, "ci_scissors", true, typeof(Image));
        Loc04Fan fan = Add<Loc04Fan>(null, typeof(Animator));
        Set(fan.body, "Q402_Fan", false, SlotOf);
        Set(fan.fanBlades, "ci_fan_blades", true, typeof(Image));
        Loc04RailwayStationEntrance rw = Add<Loc04RailwayStationEntrance>(null, typeof(Animator));
        Set(rw.slot, "Q403_RWSign", true, GiverOf);
        rw.lamps.SetActive(false);
        Loc04CoffeeMachine coffee = Add<Loc04CoffeeMachine>(null);
        Set(coffee.slot, "Q406_CoffeeMachine", true, GiverOf);
        Set(coffee.coffee, "ci_coffee", true, typeof(Image));
        coffee.opened.SetActive(false);
        Loc04BlueSafeDoor safe = Add<Loc04BlueSafeDoor>(null);
        Set(safe.closed.gameObject, "Q407_BlueSafe", true, typeof(Image), typeof(QuestGiver), typeof(Slot));
        safe.doorOpened.SetActive(false);
        Loc04StaffDoor staff = Add<Loc04StaffDoor>(null);
        Set(staff.closed, "Q408_StaffDoor", true, GiverOf);
        staff.opened.SetActive(false);
        Add<Loc04Ballons>("Q410_Ballons", GiverOf.Append(typeof(Animator)).ToArray());
        // The bug is created under the bug-window panel, so it is hidden together with that panel.
        Loc04Bug bug = GameHost.Add<Loc04Bug>(bBugWindow, typeof(Animator));
        Set(bug.slot, "Q412_Bug", true, SlotOf);
        Set(bug.item, "ci_bug_machine_part", false);
        Set(Add<Loc04VacuumCleaner>("Q417_VacuumCleaner", SlotOf.Append(typeof(Animator)).ToArray()).ticket, "ci_bug_ticket", false, typeof(Image), typeof(CollectableItem));
        Add<Loc04Bucket>(null, typeof(Animator));
        Loc04Jalousie jalousie = Add<Loc04Jalousie>(null);
        Set(jalousie.jalousieBroken, "Q414_Jalousie", true, SlotOf);
        jalousie.jalousieFixed.SetActive(false);
        Set(Add<Loc04FirstAid>(null, typeof(Animator)).firstAid, "Q415_FirstAid", true, SlotOf);
        Loc04FireStation fire = Add<Loc04FireStation>("Q416_FireStation", GiverOf);
        fire.hook.SetActive(false);
        fire.extinguisher.SetActive(false);

        foreach (string item in new[] { "ci_engine_lever", "ci_engine_cover", "ci_lamp_diode", "ci_ticket_bucket", "ci_fire_ex", "ci_fire_hook" }) Item(item);
        // Items passed a panel transform are children of that hidden panel; the six in the loop
        // above sit at the scene root.
        Item("ci_fan", aBurrel); Item("ci_coin", aDrawer); Item("ci_terminal_card", bCase); Item("ci_sign_battery", bCupboard); Item("ci_cable", cBox);
        Item("ci_floor", cCase); Item("ci_lamp_signal", cCase); Item("ci_keys", cCase); Item("ci_jalousie", dBag); Item("ci_mixture", dBucket); Item("ci_bandage", dBucket);
    }

    // ---------- mini-game prefabs ----------

    static T Prefab<T>(int k) where T : Component => GameHost.Fill(Engine.CreatePrefab("MiniGames/Loc04/MG" + k, "MG" + k).AddComponent<T>());

    /// <summary>
    /// Adds a named child under the component's own object.
    /// </summary>
    static GameObject Under(Component root, string name, params Type[] with) => LocationScene.Obj(name, root.transform, with);

    static void Prefabs()
    {
        // Rings: cells 1..16 two turns of ring 2 away from YYYYYYYRRRGGGBBB.
        Loc04MG01 mg1 = Prefab<Loc04MG01>(1);
        mg1.gameObject.AddComponent<Animator>();
        for (int i = 1; i <= 4; i++)
        {
            // Circles and their buttons are added in pairs, so circle i and button i share the
            // number 1 to 4.
            mg1.circles.Add(Under(mg1, "Circle" + i, typeof(Animator), typeof(Loc04MG01Circle)));
            Under(mg1, "Button" + i, typeof(BoxCollider2D), typeof(Loc04MG01Button));
        }
        for (int i = 1; i <= 16; i++)
        {
            Loc04MG01Icon icon = Under(mg1.circlesGO.transform, i.ToString(), typeof(Loc04MG01Icon)).GetComponent<Loc04MG01Icon>();
            icon.number = i;
            // Icon i takes character i - 1 of the string, so icon 3 is "R".
            icon.color = "YYRYYYRYYRGGGBBB"[i - 1].ToString();
            mg1.icons.Add(icon);
        }

        // Linked switches, all off.
        Loc04MG02 mg2 = Prefab<Loc04MG02>(2);
        for (int i = 1; i <= 10; i++)
        {
            Loc04MG02Button b = Under(mg2, "Switch" + i, typeof(Animator), typeof(Button), typeof(Loc04MG02Button)).GetComponent<Loc04MG02Button>();
            // buttonNumber runs 1 to 10 while the list index runs 0 to 9.
            b.buttonNumber = i;
            mg2.buttons.Add(b);
        }

        // Colour gap: tile 8 empty, tile 9 green, tile 18 red.
        Loc04MG03 mg3 = Prefab<Loc04MG03>(3);
        mg3.gameObject.AddComponent<Animator>();
        for (int i = 0; i < 19; i++)
            mg3.buttons.Add(Under(mg3, i == 8 ? "Empty" : i < 8 || i == 18 ? "Red" : "Green", typeof(Image), typeof(Button), typeof(Loc04MG03Button)).GetComponent<Loc04MG03Button>());

        // Falling bug: a branch straight below it, the win line further down.
        Loc04MG04 mg4 = Prefab<Loc04MG04>(4);
        Set(mg4.leftButton, "LeftButton", true, typeof(BoxCollider2D), typeof(Loc04MG04Button));
        Set(mg4.rightButton, "RightButton", true, typeof(BoxCollider2D), typeof(Loc04MG04Button));
        mg4.leftButton.transform.localPosition = new Vector3(-20, 0, 0);
        // The steering buttons sit 20 units left and right of the centre.
        mg4.rightButton.transform.localPosition = new Vector3(20, 0, 0);
        Loc04MG04Bug bug = Under(mg4, "Bug", typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Loc04MG04Bug)).GetComponent<Loc04MG04Bug>();
        bug.thrust = 120;
        bug.thrustDown = 60;
        // The branch is 3 units straight below the bug's start, so the bug lands on it unless it
        // is steered.
        Under(mg4, "Branch", typeof(BoxCollider2D), typeof(Loc04MG04Branch)).transform.localPosition = new Vector3(0, -3, 0);
        GameObject line = Under(mg4, "WinLine", typeof(BoxCollider2D), typeof(Loc04MG04WinLine));
        line.transform.localPosition = new Vector3(0, -6, 0);
        // The win line, 6 units down and 10 units wide, is wide enough to catch the bug after one
        // step sideways.
        line.GetComponent<BoxCollider2D>().size = new Vector2(10, 1);

        // Dial lock: four columns of digits 0..9, Up/Down buttons.
        Loc04MG06 mg6 = Prefab<Loc04MG06>(6);
        Loc04MG06Colomn[] cols = new Loc04MG06Colomn[4];
        for (int c = 0; c < 4; c++)
        {
            cols[c] = Under(mg6, "Colomn" + (c + 1), typeof(Loc04MG06Colomn)).GetComponent<Loc04MG06Colomn>();
            // Each column shows only digit 0 at first, so the dial starts at 0000.
            for (int d = 0; d < 10; d++) cols[c].numbers.Add(Set(LocationScene.Obj(d.ToString(), cols[c].transform), null, d == 0));
            // Buttons alternate per column: index 2c is "Up c+1" and 2c + 1 is "Down c+1".
            foreach (string dir in new[] { "Up ", "Down " }) mg6.buttons.Add(Under(mg6, dir + (c + 1), typeof(Button)).GetComponent<Button>());
        }
        (mg6.colomn1, mg6.colomn2, mg6.colomn3, mg6.colomn4) = (cols[0], cols[1], cols[2], cols[3]);
    }

    /// <summary>Colour gap: the red tile into the gap, then the green tile 9 into the gap it left.</summary>
    public static void SolveMG3()
    {
        Loc04MG03.Instance.buttons[18].GetComponent<Button>().onClick.Invoke();
        // After the move, tile 18 has become the gap.
        Assert.Equal("Empty", Loc04MG03.Instance.buttons[18].color);
        // Tile 9, green, then moves into the gap tile 18 left.
        Loc04MG03.Instance.buttons[9].GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>Falling bug: a step right (key D) so it passes the branch, then it falls onto the win line.</summary>
    public static void SolveMG4()
    {
        // One D press moves the bug sideways before it reaches the branch.
        Input.PressKey(KeyCode.D);
        Engine.Frame();
        // 0.8 seconds is the time the test allows for the bug to fall onto the win line.
        Engine.RunSeconds(0.8f);
    }
}
