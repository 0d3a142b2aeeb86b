/*
 * Builds the Loc06 test scene. Enter first creates the five mini-game prefabs through Prefabs,
 * then passes Build to LocationScene.Enter. Build finds the hidden-panels manager, fills each
 * panel with named collectables and then deactivates every panel. It then adds each Loc06 prop
 * with GameHost.Add, and names and equips the prop's child objects as givers, targets or pieces,
 * hiding those that are meant to show up later. The three Type arrays are the component sets that
 * these helpers share.
 */
using System;
using Host;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loc06's own scene content: its story objects with their slots and quest givers, the
/// collectables in the close-up panels (panels hidden), and the
/// mini-game prefabs MiniGames/Loc06/MG1..MG5.
/// </summary>
public static class L06Scene
{
    /// <summary>
    /// Component set for a quest giver: an Image, a Button whose click the story tests invoke, the
    /// QuestGiver script, and a Slot that items can be dropped on.
    /// </summary>
    static readonly Type[] Giver = { typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot) };
    /// <summary>
    /// Component set for a drop target: an Image and a Slot only, with no Button and no QuestGiver.
    /// </summary>
    static readonly Type[] Target = { typeof(Image), typeof(Slot) };
    /// <summary>
    /// Component set for a collectable: an Image and the CollectableItem script.
    /// </summary>
    static readonly Type[] Piece = { typeof(Image), typeof(CollectableItem) };

    /// <summary>From the boot into Loc06 with its content and mini-game prefabs.</summary>
    public static void Enter()
    {
        // Only the mini-game prefabs are made here. Build makes nothing but location content.
        Prefabs();
        LocationScene.Enter("Loc06", Build);
    }

    static void Build()
    {
        // Build needs a Loc06HiddenPanelsManager already in the scene. If there is none, p is null
        // and the first Pieces call throws.
        Loc06HiddenPanelsManager p = UnityEngine.Object.FindObjectOfType<Loc06HiddenPanelsManager>();
        // Each panel gets its collectables as new children, named exactly as the item ids that the
        // tests click and drop. aBurrel, for example, holds two pieces.
        Pieces(p.aBag, "ci_6_prop");
        Pieces(p.aBurrel, "ci_6_brum_part", "ci_6_stick");
        Pieces(p.bChest, "ci_roll");
        Pieces(p.cBox, "ci_6_number");
        Pieces(p.cSub, "ci_6_mounting_tool");
        Pieces(p.dCupboard1, "ci_6_bag");
        Pieces(p.dCupboard2, "ci_6_seed");
        // The panels are filled before they are hidden. bSafe gets no pieces here and is only
        // hidden.
        Hide(p.aBag, p.aBurrel, p.bChest, p.bSafe, p.cBox, p.cSub, p.dCupboard1, p.dCupboard2);

        // Each animated prop is added with null and an Animator type. Loc06Books and
        // Loc06PumpkinDoor are added without one.
        Loc06Vase vase = GameHost.Add<Loc06Vase>(null, typeof(Animator));
        // The giver is a new child named Q604_Vase under the vase's transform, which is where the
        // story test looks it up.
        LocationScene.Obj("Q604_Vase", vase.transform, Giver);
        Hide(vase.subButton);
        Loc06Safe safe = GameHost.Add<Loc06Safe>(null, typeof(Animator));
        // Two children go under the closed safe: a giver for Q602 and a plain target for Q603.
        // Both quests therefore hang on the same closed-safe object.
        LocationScene.Obj("Q602_Safe", safe.safeClosed.transform, Giver);
        LocationScene.Obj("Q603_Safe", safe.safeClosed.transform, Target);
        // The filter and the card sit under the open safe, which is hidden at the start.
        Pieces(safe.safeOpened, "ci_filter", "ci_6_card");
        Hide(safe.safeOpened);
        Loc06River river = GameHost.Add<Loc06River>(null, typeof(Animator));
        // As renames an object the prop already has. The pump gets Button, Image and Slot, but no
        // QuestGiver.
        As(river.pump, "Q606_Pump", typeof(Button), typeof(Image), typeof(Slot));
        As(river.waterBucket, "ci_6_water_bucket", Piece);
        Hide(river.waterBucket, river.pumpWater, river.mgPointer, river.filter, river.valve, river.valveWater);
        Loc06Table table = GameHost.Add<Loc06Table>(null, typeof(Animator));
        As(table.valve, "ci_6_valve", Piece);
        Hide(table.valve, table.mgPointer);
        Loc06Books books = GameHost.Add<Loc06Books>();
        As(books.slot, "Q617_Books", Giver);
        As(books.mgLoader, "mgLoader", typeof(Button));
        As(books.key, "ci_6_key", Piece);
        Hide(books.mgLoader, books.key);
        Loc06BDoor door = GameHost.Add<Loc06BDoor>(null, typeof(Animator));
        As(door.planks, "Q605_Planks", Giver);
        As(door.doorLock, "Q607_Lock", Target);
        As(door.toD, "toD", typeof(Button));
        Loc06Flower flower = GameHost.Add<Loc06Flower>(null, typeof(Animator));
        As(flower.slot, "Q609_EmptyCup", Giver);
        As(flower.flowers, "ci_6_flowers", Piece);
        Hide(flower.dirt, flower.flowers);
        Loc06Spider spider = GameHost.Add<Loc06Spider>(null, typeof(Animator));
        LocationScene.Obj("Q608_Spider", spider.transform, Target);
        Hide(spider.flowers);
        LocationScene.Obj("Q613_Webs", GameHost.Add<Loc06Webs>(null, typeof(Animator)).transform, Target);
        GameHost.Add<Loc06Stuff>(null, typeof(Animator));
        GameHost.Add<Loc06Mouse>(null, typeof(Animator));
        LocationScene.Obj("Q601_PumpkinDoor", GameHost.Add<Loc06PumpkinDoor>().transform, Giver);
    }

    /// <summary>
    /// Unlike LocationScene.Obj, this makes no new object. It renames go in place and adds each
    /// given type to it in order.
    /// </summary>
    static void As(GameObject go, string name, params Type[] with)
    {
        go.name = name;
        foreach (Type type in with) go.AddComponent(type);
    }

    static void Hide(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(false);
    }

    /// <summary>
    /// Makes one child per name under parent, each with the Piece components. With no names,
    /// nothing is added.
    /// </summary>
    static void Pieces(GameObject parent, params string[] names)
    {
        foreach (string name in names) LocationScene.Obj(name, parent.transform, Piece);
    }

    /// <summary>
    /// Creates the root for mini-game k, adds any extra types, adds the game script T last and
    /// returns it after GameHost.Fill. For example, k = 3 gives the path MiniGames/Loc06/MG3 and
    /// the object name MG3.
    /// </summary>
    static T Prefab<T>(int k, params Type[] with) where T : Component
    {
        GameObject root = Engine.CreatePrefab("MiniGames/Loc06/MG" + k, "MG" + k);
        foreach (Type type in with) root.AddComponent(type);
        return GameHost.Fill(root.AddComponent<T>());
    }

    /// <summary>
    /// MG1: jugs of 3, 8 and 5 units, the 8 full. MG2: tiles one turn of button 1 and one of
    /// button 6 away from "123456654321". MG3: 20 cards, card i and i+10 a pair. MG4: two rows
    /// of 8 slots, the spider on "0". MG5: three wheels of digits 0..9 and their six buttons.
    /// </summary>
    static void Prefabs()
    {
        Loc06MG01 mg1 = Prefab<Loc06MG01>(1, typeof(Animator));
        // Makes eight children named unit under slot2, one for each unit of the full jug.
        for (int i = 0; i < 8; i++) LocationScene.Obj("unit", mg1.slot2);

        Loc06MG02 mg2 = Prefab<Loc06MG02>(2);
        // Makes one child per character, in string order, each named by that character, so the
        // panel gets twelve tiles.
        foreach (char c in "263415254631") LocationScene.Obj(c.ToString(), mg2.panel.transform);

        Loc06MG03 mg3 = Prefab<Loc06MG03>(3);
        // The cards get a parent of their own, so that the 20 cards are its only children.
        Transform cards = LocationScene.Obj("Cards", mg3.transform).transform;
        // Names repeat every ten. For example, i = 3 and i = 13 are both named 3, which matches
        // the pairing of card i with card i+10.
        for (int i = 0; i < 20; i++) LocationScene.Obj((i % 10).ToString(), cards, typeof(Button), typeof(Animator), typeof(Loc06MG03Card));

        Loc06MG04 mg4 = Prefab<Loc06MG04>(4);
        Loc06MG04Grid grid = LocationScene.Obj("Grid", mg4.transform, typeof(Loc06MG04Grid)).GetComponent<Loc06MG04Grid>();
        // Makes sixteen buttons named 0..15 in order, which fill the two rows of 8.
        for (int i = 0; i < 16; i++) LocationScene.Obj(i.ToString(), grid.transform, typeof(Button), typeof(Animator), typeof(Loc06MG04Button));
        // The spider goes under the first child, the button named 0. This line must come after the
        // buttons exist, or GetChild(0) fails.
        grid.spider = LocationScene.Obj("spider", grid.transform.GetChild(0));

        Loc06MG05 mg5 = Prefab<Loc06MG05>(5);
        // The list order is Up 1, Up 2, Up 3, then Down 1, Down 2, Down 3.
        foreach (string name in new[] { "Up 1", "Up 2", "Up 3", "Down 1", "Down 2", "Down 3" })
            mg5.buttons.Add(LocationScene.Obj(name, mg5.transform, typeof(Button)).GetComponent<Button>());
        mg5.colomn1 = Wheel(mg5.transform, "colomn1");
        mg5.colomn2 = Wheel(mg5.transform, "colomn2");
        mg5.colomn3 = Wheel(mg5.transform, "colomn3");
    }

    /// <summary>
    /// Makes a wheel with ten digit children, 0 to 9 in order, so that numbers[d] holds digit d.
    /// </summary>
    static Loc06MG05Column Wheel(Transform parent, string name)
    {
        Loc06MG05Column column = LocationScene.Obj(name, parent, typeof(Loc06MG05Column)).GetComponent<Loc06MG05Column>();
        for (int d = 0; d < 10; d++)
        {
            column.numbers.Add(LocationScene.Obj(d.ToString(), column.transform));
            // Before each Add the list holds d entries, so numbers[d] is the entry just added.
            // Only digit 0 is left active.
            column.numbers[d].SetActive(d == 0);
        }
        return column;
    }
}
