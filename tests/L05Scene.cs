/*
 * Lets the tests run Loc05 without its scene assets. Build adds each area's scripted holders
 * through Add and turns objects into drop slots, quest givers or collectables. It hides what the
 * story reveals later. Prefabs gives each mini-game the child objects and list entries it reads.
 * Wire stands in for the buttons' inspector wiring.
 */
using System;
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loc05's own scene content (its quest holders with their slots, collectables and mini-game
/// buttons) and its mini-game prefabs MG1..MG5.
/// Slot, giver and collectable objects are kept by name in Named.
/// </summary>
public static class L05Scene
{
    public static readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();

    /// <summary>The content for LocationScene.Enter("Loc05", L05Scene.Build).</summary>
    public static void Build()
    {
        // Cleared on each build, so a lookup never returns an object from an earlier entry.
        Named.Clear();
        var panels = UnityEngine.Object.FindObjectOfType<Loc05HiddenPanelsManager>();
        // The chest and cupboard panels start hidden; the gem and the lamp holder are made inside
        // them further down.
        foreach (GameObject panel in new[] { panels.aChest, panels.dCupboard }) panel.SetActive(false);
        Slot(Add<Loc05AreaADoor>().door.gameObject, "Q501_Door");
        Hide(Add<Loc05Picture>().worm);
        // Q502_Picture is both a slot and a quest giver on one blank object.
        Giver(Slot(new GameObject(""), "Q502_Picture"));
        Item("ci_worm");
        var sphinx = Add<Loc05Sphinx>();
        Hide(sphinx.gems);
        // The sphinx's key object is the ci_5_key collectable, hidden until MG1 is won.
        Hide(Item("ci_5_key", sphinx.key));
        Slot(new GameObject(""), "Q503_Sphinx");
        Item("ci_gem", LocationScene.Obj("gem", panels.aChest.transform));
        var lift = Add<Loc05Lift>();
        Hide(lift.block);
        Hide(lift.greenB);
        // The lift does not go through Slot: it gets Button, Image and Loc05LiftSlot, and the
        // story test drops items on Loc05Lift.Instance.lift directly.
        lift.lift.AddComponent<Button>();
        lift.lift.AddComponent<Image>();
        lift.lift.AddComponent<Loc05LiftSlot>();
        var bandit = Add<Loc05Bandit>();
        // The bandit's slot is also its giver and is registered as Q505_Bandit; the story test
        // later finds it renamed Q505_2_Bandit.
        Giver(Slot(bandit.slot, "Q505_Bandit"));
        Hide(bandit.curtainOpened);
        var teller = Add<Loc05FortuneTeller>();
        Slot(teller.q507slot, "Q507_FortuneTeller");
        Slot(teller.q509slot, "Q509_FortuneTeller");
        var toy = Add<Loc05Toy>();
        Slot(toy.slot, "Q508_Toy");
        Hide(Item("ci_magic_ball", toy.magicBall));
        toy.mgButton.AddComponent<Button>();
        // The robot girl is registered by hand and given an Image but not the Slot component that
        // Slot adds.
        GameObject robot = Named["Q511_RobotGirl"] = Add<Loc05RobotGirl>().robot;
        robot.name = "Q511_RobotGirl";
        robot.AddComponent<Image>();
        var man = Add<Loc05RobotMan>();
        Slot(man.body, "Q512_RobotMan");
        Hide(man.tinyDancer);
        Add<Loc05EnergyContainers>();
        Add<Loc05Bug>();
        Slot(new GameObject(""), "Q515_Bug");
        Hide(Add<Loc05Lamps>().lamps);
        // The lamp holder slot lives under dCupboard, so the story test opens that panel before
        // using the lamp.
        Slot(LocationScene.Obj("lampHolder", panels.dCupboard.transform), "Q516_Lamps");
        Add<Loc05TinyDancer>().capsule.AddComponent<Button>();
        Hide(Add<Loc05Notes>().notes);
        Slot(new GameObject(""), "Q514_Notes");
        var jukebox = Add<Loc05Jukebox>();
        Hide(jukebox.opened);
        jukebox.mgButton.AddComponent<Button>();
        // The remaining collectables are blank objects with no parent.
        foreach (string item in new[] { "ci_toy_hand", "ci_5_coin", "ci_block", "ci_seven", "ci_5_lever", "ci_5_card", "ci_note", "ci_tiny_dancer", "ci_robot_hand", "ci_5_rope", "ci_5_lamp", "ci_heart" })
            Item(item);
    }

    /// <summary>The mini-game prefabs MiniGames/Loc05/MG1..MG5, built as their scenes hold them.</summary>
    public static void Prefabs()
    {
        GameObject root = Prefab<Loc05MG01>(1);
        var mg1 = root.GetComponent<Loc05MG01>();
        // Twelve parts and twelve slots, both named P0..P11, so part i and slot i share a name;
        // every slot sits at local x = 500.
        for (int i = 0; i < 12; i++)
        {
            mg1.parts.Add(LocationScene.Obj("P" + i, root.transform, typeof(CanvasGroup), typeof(PolygonCollider2D), typeof(Loc05MG01Part)));
            mg1.slots.Add(LocationScene.Obj("P" + i, root.transform, typeof(Animator), typeof(Loc05MG01Slot)));
            mg1.slots[i].transform.localPosition = new Vector3(500, 0, 0);
        }

        var mg2 = Prefab<Loc05MG02>(2).GetComponent<Loc05MG02>();
        Loc05MG02Stick[] sticks = new Loc05MG02Stick[3];
        for (int i = 0; i < 3; i++) sticks[i] = LocationScene.Obj("Stick" + (i + 1), mg2.transform, typeof(Loc05MG02Stick)).GetComponent<Loc05MG02Stick>();
        for (int i = 0; i < 3; i++) sticks[i].transform.localPosition = new Vector3(500 * i, 0, 0);   // apart, beyond the gamepad's drop zones
        (mg2.stick1, mg2.stick2, mg2.stick3) = (sticks[0], sticks[1], sticks[2]);
        // Rings 1..5 are added to stick 1 in order, so child 0 is ring 1, the ring Move picks
        // first.
        for (int n = 1; n <= 5; n++)
            LocationScene.Obj("Ring" + n, sticks[0].transform, typeof(CanvasGroup), typeof(Loc05MG02Circle)).GetComponent<Loc05MG02Circle>().number = n;

        var mg3 = Prefab<Loc05MG03>(3).GetComponent<Loc05MG03>();
        var notes = LocationScene.Obj("Notes", mg3.transform, typeof(Loc05MG03ButtonPanel)).GetComponent<Loc05MG03ButtonPanel>();
        // buttons is a fresh array of 6; for each index a button, a pooled note and a light
        // Animator are made.
        notes.buttons = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            notes.buttons[i] = LocationScene.Obj("Note" + i, notes.transform, typeof(Button)).GetComponent<Button>();
            // Pooled notes are parented under mg3.notePool, which must exist once Fill has run.
            mg3.notes.Add(LocationScene.Obj("Note" + i, mg3.notePool.transform));
            mg3.lights.Add(LocationScene.Obj("Light" + i, mg3.transform, typeof(Animator)));
        }

        var mg4 = Prefab<Loc05MG04>(4).GetComponent<Loc05MG04>();
        // Ten buttons and ten example Animators, but only seven lights.
        for (int i = 0; i < 10; i++)
        {
            mg4.buttons.Add(LocationScene.Obj("Button" + i, mg4.transform, typeof(Button)));
            mg4.examples.Add(LocationScene.Obj("Example" + i, mg4.transform, typeof(Animator)));
            if (i < 7) mg4.lights.Add(LocationScene.Obj("Light" + i, mg4.transform, typeof(Animator)));
        }

        var mg5 = Prefab<Loc05MG05>(5).GetComponent<Loc05MG05>();
        var dials = new Loc05MG05Colomn[4];
        for (int c = 0; c < 4; c++)
        {
            dials[c] = LocationScene.Obj("Colomn" + (c + 1), mg5.transform, typeof(Loc05MG05Colomn)).GetComponent<Loc05MG05Colomn>();
            // Each dial holds digit objects 0..9 with only 0 shown, so a new lock reads 0000; each
            // dial gets an Up and a Down button numbered from 1.
            for (int d = 0; d < 10; d++) dials[c].numbers.Add(LocationScene.Obj(d.ToString(), dials[c].transform));
            for (int d = 1; d < 10; d++) dials[c].numbers[d].SetActive(false);
            foreach (string dir in new[] { "Up ", "Down " })
                mg5.buttons.Add(LocationScene.Obj(dir + (c + 1), mg5.transform, typeof(Button)).GetComponent<Button>());
        }
        (mg5.colomn1, mg5.colomn2, mg5.colomn3, mg5.colomn4) = (dials[0], dials[1], dials[2], dials[3]);
    }

    /// <summary>Wires the open mini-game's buttons to call(i), as their inspector onClick does.</summary>
    public static void Wire(IList<Button> buttons, Action<int> call)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Copied per pass; a lambda over i itself would share the one loop variable and call
            // call(buttons.Count) for every button.
            int value = i;
            buttons[i].onClick.AddListener(() => call(value));
        }
    }

    static GameObject Prefab<T>(int k) where T : Component
    {
        // Registered under MiniGames/Loc05/MGk with the root named MGk; Prefabs adds to T's lists
        // right after Fill, so Fill must leave them non-null.
        GameObject root = Engine.CreatePrefab("MiniGames/Loc05/MG" + k, "MG" + k);
        GameHost.Fill(root.AddComponent<T>());
        return root;
    }

    /// <summary>
    /// Each scripted holder gets Animator, Image and Button alongside T.
    /// </summary>
    static T Add<T>() where T : Component => GameHost.Add<T>(null, typeof(Animator), typeof(Image), typeof(Button));

    static GameObject Slot(GameObject go, string name)
    {
        go.name = name;
        go.AddComponent<Image>();
        go.AddComponent<Slot>();
        // The dictionary indexer replaces any earlier entry with the same name.
        return Named[name] = go;
    }

    static void Giver(GameObject slot)
    {
        slot.AddComponent<Button>();
        slot.AddComponent<QuestGiver>();
    }

    static GameObject Item(string name, GameObject go = null)
    {
        // A blank object is made when none is given; either way it becomes the named collectable.
        go = go ?? new GameObject("");
        go.name = name;
        go.AddComponent<Image>();
        go.AddComponent<CollectableItem>();
        return Named[name] = go;
    }

    static void Hide(GameObject go) => go.SetActive(false);
}
