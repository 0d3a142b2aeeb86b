/*
 * Builds the Loc07 test scene and its mini-game prefabs. Props clears objs and refills it. It
 * makes the quest slots and givers and the collectable items, and makes each prop with Prop, whose
 * setter wires the prop's fields to new children before GameHost.Fill runs. Every object made
 * through Make is stored in objs under its name at creation, and a later object with the same name
 * replaces the earlier entry. MG and Piece are used by the mini-game tests to register prefabs and
 * build their buttons.
 */
using System;
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Loc07 kitchen's scene content (its props, the quest slots and givers named as in
/// Quests.xml, the items to collect) and its mini-game
/// prefabs.
/// </summary>
public static class L07Scene
{
    /// <summary>The objects made by the last Props, by name (a slot by its name in the data).</summary>
    public static readonly Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Stores the new object under its name, overwriting any earlier entry with the same name.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] with) => objs[name] = LocationScene.Obj(name, parent, with);
    static GameObject Slot(string name, Transform parent = null) => Make(name, parent, typeof(Image), typeof(Button), typeof(Slot));
    static GameObject Btn(string name, Transform parent) => Make(name, parent, typeof(Image), typeof(Button), typeof(Animator));
    /// <summary>
    /// Returns the same object after deactivating it, so it can be used inline in an assignment.
    /// </summary>
    static GameObject Off(GameObject go) { go.SetActive(false); return go; }

    static T Prop<T>(Action<T> set = null) where T : Component
    {
        // The object is named after the type, for example Loc07Pan, and gets an Animator before
        // the prop script.
        T prop = LocationScene.Obj(typeof(T).Name, null, typeof(Animator), typeof(T)).GetComponent<T>();
        // The setter runs before Fill, so the fields it assigns are already set when Fill is
        // called.
        set?.Invoke(prop);
        return GameHost.Fill(prop);
    }

    public static void Props()
    {
        objs.Clear();
        // Givers get a QuestGiver on top of the usual Slot components.
        foreach (string giver in new[] { "Q701_Ladle", "Q706_SugarBowl", "Q710_Spices", "Q717_IceCream" })
            Slot(giver).AddComponent<QuestGiver>();
        foreach (string slot in new[] { "Q704_Coil", "Q705_BreadHouse", "Q707_Covers", "Q708_Covers", "Q712_Pan", "Q713_Grinder", "Q714_Grinder", "Q715_Grinder", "Q716_GarlicPressor" })
            Slot(slot);
        // Each name gets the ci_7_ prefix, so spoon becomes ci_7_spoon, the name the story test
        // clicks and drops.
        foreach (string item in "ladle_hand folk scissors hammer bone tube toster_button handler gear bung spoon skimmer elastic weight shovel sucker ribbon pasta alcohol candle sugar cup2".Split(' '))
            Make("ci_7_" + item, null, typeof(Image), typeof(CollectableItem));
        Prop<Loc07Ladle>();
        Prop<Loc07Coil>();
        Prop<Loc07Pan>();
        Prop<Loc07SugarBowl>(p => p.broken = Off(Make("broken", p.transform)));
        Prop<Loc07BreadHouse>(p => { p.slot = Slot("Q702_BreadHouse"); p.candy = Make("candy", p.transform, typeof(Image)); });
        // The loader and the pointer both start inactive.
        Prop<Loc07CandyVase>(p => { p.slot = Slot("Q703_CandyVase"); p.mgLoader = Off(Btn("vaseLoader", p.transform)); p.mgPointer = Off(Make("vasePointer", p.transform)); });
        Prop<Loc07HoneyBottle>(p => p.bottle = Btn("honeyBottle", p.transform));
        Prop<Loc07Toster>(p =>
        {
            p.slot = Slot("Q709_Toster");
            p.button = Off(Make("tosterButton", p.transform));
            // The two toasts are made with an Image only and no CollectableItem, unlike the ci_7_
            // items above.
            p.tost1 = Make("ci_7_tost (1)", p.transform, typeof(Image));
            p.tost2 = Make("ci_7_tost (2)", p.transform, typeof(Image));
        });
        Prop<Loc07Covers>(p => { p.ladder = Btn("ladder", p.transform); p.tosts = Make("tosts", p.transform, typeof(Animator)); });
        Prop<Loc07Catapult>(p => p.slot = Slot("Q711_Catapult"));
        // This reuses the giver already stored as Q710_Spices instead of making a new slot, so it
        // must run after the giver loop.
        Prop<Loc07Spices>(p => { p.slot = objs["Q710_Spices"]; p.handlerFinish = Off(Make("handlerFinish", p.transform)); });
        Prop<Loc07Grinder>(p => p.toD = Off(Make("toD", p.transform)));
        Prop<Loc07GarlicPressor>(p =>
        {
            p.knifes = Btn("knifes", p.transform);
            p.mgPointer = Off(Make("pressorPointer", p.transform));
            p.garlicPressor = Make("ci_7_garlic_pressor", p.transform, typeof(Image));
        });
        Prop<Loc07Pasta>(p => p.slot = Slot("Q718_Pasta"));
        Prop<Loc07IceCreamMachine>(p =>
        {
            p.mgLoader = Off(Btn("iceLoader", p.transform));
            p.coverOpened = Off(Make("coverOpened", p.transform));
            p.coverClosedHalf = Off(Make("coverClosedHalf", p.transform));
            // This slot is a child of the inactive half-closed cover, so it stays inactive in the
            // hierarchy until the cover is shown.
            Slot("Q717_2_IceCream", p.coverClosedHalf.transform);
        });
        Prop<Loc07BoilingMachine>(p =>
        {
            p.q719Slot = Slot("Q719_BoilingMachine");
            // The Q720 slot exists from the start but begins hidden.
            p.q720Slot = Off(Slot("Q720_BoilingMachine"));
            p.jar = Btn("jar", p.transform);
            p.fire = Off(Make("fire", p.transform));
        });
        Loc07Cups cups = Prop<Loc07Cups>();
        // Clicking the cups button calls Loc07Cups.LoadMG.
        Btn("cupsButton", cups.transform).GetComponent<Button>().onClick.AddListener(cups.LoadMG);
    }

    /// <summary>Registers "MiniGames/Loc07/MG" + k: an Animator and the game's script, built by build, the rest filled.</summary>
    public static T MG<T>(int k, Action<T, Transform> build = null) where T : Component
    {
        // For example, k = 2 gives the path MiniGames/Loc07/MG2 and the root name MG2.
        GameObject root = Engine.CreatePrefab("MiniGames/Loc07/MG" + k, "MG" + k);
        root.AddComponent<Animator>();
        T mg = root.AddComponent<T>();
        // build receives the game script and the root transform, so it can add the children the
        // game's fields expect before Fill.
        build?.Invoke(mg, root.transform);
        return GameHost.Fill(mg);
    }

    /// <summary>A new object under parent with a Button, an Animator and the given scripts.</summary>
    public static GameObject Piece(string name, Transform parent, params Type[] with)
    {
        // Image, Button and Animator are always added. The extra types follow in the order given.
        GameObject go = LocationScene.Obj(name, parent, typeof(Image), typeof(Button), typeof(Animator));
        foreach (Type type in with) go.AddComponent(type);
        return go;
    }
}
