/*
 * Builds the Loc03 test scene and its five mini-game prefabs, keeping every created object by name
 * in O for tests to look up. Enter builds the prefabs first, then hands Content to
 * LocationScene.Enter. Content empties O, hides the hidden-panel close-ups, then adds each
 * location behaviour, its slots and quest givers, and the collectables. Obj is the one writer to
 * O; Slot, Giver and Add all build on it. Collect and the story tests depend on those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loc03's own scene content (its props, slots, quest givers and collectables)
/// and its five mini-game prefabs MiniGames/Loc03/MG1..MG5; objects are kept by name in O.
/// </summary>
public static class L03Scene
{
    /// <summary>
    /// Keyed by object name and written through the indexer, so a second object with the same name
    /// replaces the first entry rather than throwing.
    /// </summary>
    public static readonly Dictionary<string, GameObject> O = new Dictionary<string, GameObject>();
    /// <summary>
    /// Content creates one collectable per name here, and Collect finds each one in O by the same
    /// string.
    /// </summary>
    public static readonly string[] Items = { "ci_cleat", "ci_lamp_red", "ci_lamp_green", "ci_metal_wheel", "ci_belt", "ci_plank", "ci_bridge_nail", "ci_weather", "ci_spiral_key", "ci_hammer", "ci_barometer_arrow", "ci_plastic", "ci_map", "ci_glue", "ci_helmet", "ci_fuel" };

    /// <summary>Enters Loc03 with its props and the mini-game prefabs.</summary>
    public static void Enter()
    {
        Prefabs();
        LocationScene.Enter("Loc03", Content);
    }

    static GameObject Obj(string name, params Type[] with)
    {
        // Every object built for the location goes through here, which is what keeps O complete.
        return O[name] = LocationScene.Obj(name, null, with);
    }

    static GameObject Slot(string name, params Type[] with)
    {
        // The two Prepend calls put Image first and Slot second, so Slot("X", typeof(Animator))
        // asks for Image, Slot, Animator in that order.
        return Obj(name, with.Prepend(typeof(Slot)).Prepend(typeof(Image)).ToArray());
    }

    static GameObject Giver(string name, Type slot)
    {
        // The slot argument picks the slot behaviour: Q311 passes SlotQ311, the other givers pass
        // Slot.
        return Obj(name, typeof(Image), typeof(Button), typeof(QuestGiver), slot);
    }

    static T Add<T>(Action<T> wire = null, params Type[] with) where T : Component
    {
        // The object is named after the component type, so Add<L3Bridge> is stored as
        // O["L3Bridge"]; T is added after the extra types in with.
        T c = Obj(typeof(T).Name, with.Append(typeof(T)).ToArray()).GetComponent<T>();
        // wire runs on the new component before GameHost.Fill, so the references it sets are
        // already in place when Fill sees the component.
        wire?.Invoke(c);
        return GameHost.Fill(c);
    }

    static void Content()
    {
        // Only objects from this run of Content stay reachable by name; a later entry starts again
        // from an empty map.
        O.Clear();
        // Reflection hides every public GameObject field of the panels manager, so a new close-up
        // field is hidden here without being listed.
        Loc03HiddenPanelsManager panels = UnityEngine.Object.FindObjectOfType<Loc03HiddenPanelsManager>();
        foreach (var panel in typeof(Loc03HiddenPanelsManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            ((GameObject)panel.GetValue(panels)).SetActive(false);   // close-ups start hidden
        Add<L3TrafficLights>(null, typeof(Animator));
        Slot("Q301_TrafficLights");
        Slot("Q302_TrafficLights");
        Add<Loc03Bug>();
        Add<L3LiftingMachine>();
        Add<L3Blockpost>();
        Slot("Q304_LiftingMachine");
        // The fixed bridge starts hidden; the story test expects it to show once Q303 is done.
        Add<L3Bridge>(b => { b.brokenBridge = Slot("Q303_Bridge"); b.fixedBridge = Slot("Q313_Bridge"); b.fixedBridge.SetActive(false); });
        // The door's Button is wired to ShowMG here, so invoking its onClick opens the keypad
        // mini-game.
        Add<Loc03HouseDoor>(d => { d.button = Obj("HouseDoor", typeof(Button)).GetComponent<Button>(); d.button.onClick.AddListener(d.ShowMG); });
        Add<Loc03Capsule>(c => c.capsuleDoor = Slot("Q306_CapsuleDoor"));
        // The map's quest giver uses a plain Slot and gives its Button to Loc03Map.
        Add<Loc03Map>(m => m.map = Giver("Q307_Map", typeof(Slot)).GetComponent<Button>());
        Add<L3Costume>();
        Slot("Q308_Costume");
        Add<Loc03Engine>(null, typeof(Animator));
        Slot("Q309_Engine");
        Add<Loc03Computer>(null, typeof(Animator));
        Add<Loc03ComputerScreen>();
        Add<L3Clock>(null, typeof(Animator));
        Giver("Q310_Clock", typeof(Slot));
        Add<L3Barometr>(null, typeof(Animator));
        // Only the barometer giver takes SlotQ311 instead of the plain Slot.
        Giver("Q311_Barometr", typeof(SlotQ311));
        Add<Loc03BSmallCupboard>(c => c.closed = Slot("Q312_Cupboard"), typeof(Animator));
        Add<Loc03Cabin>();
        Add<Loc03ControlPanel>(c => c.balance = Obj("balance", typeof(Animator)));
        Add<Loc03WeatherStation>();
        Add<Loc03Hatch>();
        // Items are built last, after every location behaviour and slot.
        foreach (string item in Items) Obj(item, typeof(Image), typeof(CollectableItem));
    }

    /// <summary>Collects the items by clicking them, then waits for their flights.</summary>
    public static void Collect(params string[] items)
    {
        // Each name must already be in O, or the dictionary throws KeyNotFoundException.
        foreach (string item in items) Engine.Click(O[item]);
        // One wait after all the clicks covers every item's flight together.
        Engine.RunSeconds(1.5f, 0.25f);
    }

    static Transform Prefab(int k)
    {
        // For k = 3 this loads "MiniGames/Loc03/MG3" and names the instance "MG3".
        return Engine.CreatePrefab("MiniGames/Loc03/MG" + k, "MG" + k).transform;
    }

    static GameObject Child(Transform parent, string name, params Type[] with)
    {
        return LocationScene.Obj(name, parent, with);
    }

    /// <summary>
    /// MG1 keypad (digits 0-9 as the button panel's children), MG2 jigsaw (17 parts P1..P17, each
    /// 100 units from its slot), MG3 slide puzzle (rows A-E, cell 1 holding B and cell 6 Empty,
    /// the side holder an A), MG4 tiles 1-9, MG5 parts named 1..12 needing two swaps.
    /// </summary>
    static void Prefabs()
    {
        Transform r1 = Prefab(1);
        Loc03MG01 mg1 = r1.gameObject.AddComponent<Loc03MG01>();
        // The Check button is attached before GameHost.Fill runs on the mini-game.
        mg1.checkButton = Child(r1, "Check", typeof(Image), typeof(Button)).GetComponent<Button>();
        GameHost.Fill(mg1);
        Transform keys = Child(r1, "Buttons").transform;
        // Ten key children named "0" to "9" are created before Loc03MG01ButtonPanel is added to
        // their parent.
        for (int i = 0; i < 10; i++) Child(keys, i.ToString(), typeof(Button));
        keys.gameObject.AddComponent<Loc03MG01ButtonPanel>();

        Transform r2 = Prefab(2);
        Loc03MG02 mg2 = r2.gameObject.AddComponent<Loc03MG02>();
        // Each i adds two children named "P"+i, a slot and a part; for i = 3 the slot sits at
        // (300, 0) and the part at (300, -100).
        for (int i = 1; i <= 17; i++)
        {
            GameObject slot = Child(r2, "P" + i, typeof(Loc03MG02Slot));
            slot.transform.localPosition = new Vector3(100 * i, 0, 0);
            mg2.slots.Add(slot.GetComponent<Loc03MG02Slot>());
            Child(r2, "P" + i, typeof(PolygonCollider2D), typeof(CanvasGroup), typeof(Animator), typeof(Loc03MG02Part)).transform.localPosition = new Vector3(100 * i, -100, 0);
        }

        Transform r3 = Prefab(3);
        Loc03MG03 mg3 = GameHost.Fill(r3.gameObject.AddComponent<Loc03MG03>());
        r3.gameObject.AddComponent<Animator>();
        Transform grid = Child(r3, "Icons").transform;
        // The row letter is "ABCDE"[i / 5], so i = 7 gives "B"; i = 1 is overridden to "B" and i =
        // 6 to "Empty".
        for (int i = 0; i < 25; i++)
            Child(grid, i == 1 ? "B" : i == 6 ? "Empty" : "ABCDE"[i / 5].ToString(), typeof(Button), typeof(Animator), typeof(Loc03MG03Button));
        Loc03MG03IconPanel icons = grid.gameObject.AddComponent<Loc03MG03IconPanel>();
        // The side holder is kept as the icon panel's emptySlot and gets a single "A" button.
        icons.emptySlot = Child(r3, "Holder");
        Child(icons.emptySlot.transform, "A", typeof(Button), typeof(Animator), typeof(Loc03MG03Button));
        foreach (string side in new[] { "Left", "Right" })
        {
            Transform arrows = Child(r3, side).transform;
            // Each side gets five arrow buttons, numbered 1 to 5, one for each of the five rows.
            for (int n = 1; n <= 5; n++) Child(arrows, n.ToString(), typeof(Button), typeof(Loc03MG03NextButton));
        }

        Transform r4 = Prefab(4);
        Loc03MG04 mg4 = r4.gameObject.AddComponent<Loc03MG04>();
        mg4.buttons = new List<Loc03MG04Button>();
        for (int i = 1; i <= 9; i++)
            mg4.buttons.Add(Child(r4, i.ToString(), typeof(Button), typeof(Animator), typeof(BoxCollider2D), typeof(CanvasGroup), typeof(Loc03MG04Button)).GetComponent<Loc03MG04Button>());
        // The reward is hidden only after Fill, so the mini-game starts with it off.
        GameHost.Fill(mg4).reward.SetActive(false);

        Transform r5 = Prefab(5);
        Loc03MG05 mg5 = r5.gameObject.AddComponent<Loc03MG05>();
        mg5.partsPanel = Child(r5, "Parts", typeof(Loc03MG05PartsPanel)).GetComponent<Loc03MG05PartsPanel>();
        // Children are created in this order, so their sibling order is the listed sequence rather
        // than 1 to 12.
        foreach (int n in new[] { 1, 11, 10, 9, 8, 7, 6, 5, 4, 2, 3, 12 })
            Child(mg5.partsPanel.transform, n.ToString(), typeof(Button), typeof(Animator), typeof(Loc03MG05Part));
    }
}
