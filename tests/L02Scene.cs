using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static LocationScene;

/// <summary>
/// Loc02's props (built on every entry, found again through their Instances or by name), its
/// scene collectables, and its five mini-game prefabs MiniGames/Loc02/MG1..MG5.
/// </summary>
public static class L02Scene
{
    /// <summary>The collectables lying in the scene; the others come from props or mini-games.</summary>
    static readonly string[] Loose = { "ci_loop", "ci_bolt", "ci_gear", "ci_spring", "ci_piston", "ci_hose", "ci_bucket", "ci_rail", "ci_wheel", "ci_flag", "ci_button", "ci_clock", "ci_cloth", "ci_pin", "ci_box_key", "ci_valve", "ci_seed", "ci_bottle", "ci_catalyst", "ci_bulb_green" };

    /// <summary>Registers the five mini-game prefabs, then enters Loc02 with its props.</summary>
    public static void Enter()
    {
        MG1(); MG2(); MG3(); MG4(); MG5();
        LocationScene.Enter("Loc02", Props);
    }

    /// <summary>Only what mini-game 5 and the skip button need: the managers, the skip button and MG5.</summary>
    public static void EnterForMG5()
    {
        MG5();
        GameHost.SceneBuilders["Loc02"] = () =>
        {
            GameHost.Add<HintManager>();
            GameHost.Add<LocContentManager>();
            GameHost.Add<Loc02HiddenPanelsManager>();
            GameHost.Add<Loc02MGManager>();
            GameHost.Add<SkipMG>();
        };
        ProfileManager.Instance.SaveString("Loc02Cutscene", "Watched");
        MainMenuManager.Instance.CheatPlayLevel("2");
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc02"));
        Engine.Frame();
    }

    static void Props()
    {
        foreach (string item in Loose) Collectable(item, null);
        Prop<Loc02AreaADoor>(d => { d.broken = Slot("Q201_Door", d); d.locked = Slot("Q201_2_Door", d); d.locked.SetActive(false); });
        Prop<Loc02Fly>(f => { f.flyBroken = Slot("Q202_Fly", f, true); f.flyFixed = Obj("flyFixed", f.transform, typeof(Animator)); });
        Prop<Loc02CellarDoor>(c => c.cellarLock = Slot("Q203_Lock", c));
        Prop<Loc02Pump>(p => { p.pump = Slot("Q204_Pump", p, true); p.emptyBucket = Obj("emptyBucket", p.transform, typeof(Animator)); p.waterBucket = Obj("waterBucket", p.transform, typeof(Animator)); });
        Prop<Loc02Grass>(g => g.key = Collectable("ci_key", g));
        Prop<Loc02Buckets>(b => b.buckets = Slot("Q207_Buckets", b).AddComponent<Button>());
        Prop<Loc02HouseDoor>(h => h.doorClosed = Slot("Q205_HouseDoor", h).AddComponent<Button>().gameObject);
        Prop<Loc02Antenna>();
        Prop<Loc02Oven>(o => o.oven = Obj("Q208_Oven", o.transform, typeof(Image), typeof(Button)));
        Prop<Loc02Pot>(p => { p.pot = Slot("Q206_Pot", p, true); p.flower = Collectable("ci_flower", p); p.flower.SetActive(false); });
        Prop<Loc02Poles>(p => p.slot = Slot("Q216_Poles", p, true));
        Prop<Loc02ToyBox>(t => t.closed = Slot("Q215_ToyBox", t, true));
        Prop<Loc02Rails>(r => r.brokenRails = Slot("Q210_Rails", r, true));
        Prop<L2Control>(c => { Slot("Q211_Control", c); Slot("Q213_Control", c); });
        Prop<L2Locomotive>();
        Prop<L2DropHandler>(h => h.drops = Enumerable.Range(1, 7).Select(i => Obj("ci_drop (" + i + ")", h.transform, typeof(Image), typeof(CollectableItem), typeof(Loc2Drop))).ToArray());
        Transform area = Obj("AreaD objects", Obj("Scene", null).transform).transform;
        Prop<Loc02Spider>(s =>
        {
            s.transform.SetParent(area);
            s.slot = Slot("Q214_Spider", s);
            s.slot.SetActive(false);
            s.machinePart = Obj("machinePart", s.transform, typeof(Image), typeof(Animator), typeof(L2JamMachinePart));
        });
        Prop<Loc02Flags>(f => Slot("Q212_Flags", f, true));
        Prop<Loc02DrawerDoor>();
    }

    /// <summary>A prop with Animator and Button, wired by the test, the rest filled as a scene would.</summary>
    static void Prop<T>(System.Action<T> wire = null) where T : Component
    {
        T prop = Obj(typeof(T).Name, null, typeof(Animator), typeof(Button), typeof(T)).GetComponent<T>();
        wire?.Invoke(prop);
        GameHost.Fill(prop);
    }

    /// <summary>A slot named after its quest's slots entry; a giver also takes the quest named so on a click.</summary>
    static GameObject Slot(string name, Component parent, bool giver = false) => giver
        ? Obj(name, parent.transform, typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot))
        : Obj(name, parent.transform, typeof(Image), typeof(Slot));

    static GameObject Collectable(string name, Component parent) => Obj(name, parent?.transform, typeof(Image), typeof(CollectableItem));

    /// <summary>Clicks the collectables of these names and waits out their flight to the inventory.</summary>
    public static void Take(params string[] names)
    {
        foreach (string name in names) Engine.Click(Named(name));
        Engine.RunSeconds(1.2f, 0.1f);
    }

    /// <summary>Takes the item from the scene and drops it on the slot of that name.</summary>
    public static void Use(string item, string slot)
    {
        Take(item);
        Drop(item, Named(slot));
    }

    /// <summary>Drags item onto target as the event system does (begin, drag, drop, end).</summary>
    public static void Drag(GameObject item, GameObject target)
    {
        var data = new PointerEventData(EventSystem.current) { pointerDrag = item };
        ExecuteEvents.Execute<IBeginDragHandler>(item, data, (h, d) => h.OnBeginDrag((PointerEventData)d));
        ExecuteEvents.Execute<IDragHandler>(item, data, (h, d) => h.OnDrag((PointerEventData)d));
        ExecuteEvents.Execute<IDropHandler>(target, data, (h, d) => h.OnDrop((PointerEventData)d));
        ExecuteEvents.Execute<IEndDragHandler>(item, data, (h, d) => h.OnEndDrag((PointerEventData)d));
        Engine.Frame();
    }

    /// <summary>Ring lock: a circle with four coloured parts and four buttons, all drawn solved at 0°.</summary>
    static void MG1()
    {
        Loc02MG01 mg = Engine.CreatePrefab("MiniGames/Loc02/MG1", "MG1").AddComponent<Loc02MG01>();
        Loc02MG01Circle circle = Obj("Circle", mg.transform, typeof(Animator), typeof(Loc02MG01Circle)).GetComponent<Loc02MG01Circle>();
        circle.yellowPart = Obj("yellowPart", circle.transform, typeof(Button));
        circle.purplePart = Obj("purplePart", circle.transform, typeof(Button));
        circle.bluePart = Obj("bluePart", circle.transform, typeof(Button));
        circle.redPart = Obj("redPart", circle.transform, typeof(Button));
        for (int i = 0; i < 4; i++) mg.buttons.Add(Obj("Button", mg.transform, typeof(Button), typeof(Loc02MG01Button)));
        GameHost.Fill(mg);
    }

    /// <summary>Scales: six buckets of 7, 7, 7, 6, 8 and 7 and the two pans of the libra.</summary>
    static void MG2()
    {
        Loc02MG02 mg = Engine.CreatePrefab("MiniGames/Loc02/MG2", "MG2").AddComponent<Loc02MG02>();
        mg.bucketspanel = Obj("Buckets", mg.transform, typeof(GridLayoutGroup));
        Loc02MG02Libra libra = GameHost.Fill(Obj("Libra", mg.transform, typeof(Loc02MG02Libra)).GetComponent<Loc02MG02Libra>());
        mg.slots = new System.Collections.Generic.List<GameObject>();
        foreach (string side in new[] { "L balance", "R balance" })
        {
            Loc02MG02Balance pan = Obj(side, libra.transform, typeof(Loc02MG02Balance)).GetComponent<Loc02MG02Balance>();
            pan.libra = libra;
            pan.panel = Obj("panel", pan.transform).transform;
            pan.panel.gameObject.tag = "loc02 - MG02 - libraPanel";
            mg.slots.Add(GameHost.Fill(pan).panel.gameObject);
        }
        foreach (int water in new[] { 7, 7, 7, 6, 8, 7 })
        {
            GameObject bucket = Obj("Bucket " + water, mg.bucketspanel.transform, typeof(Image), typeof(CanvasGroup), typeof(BoxCollider2D), typeof(Loc02MG02Bucket));
            bucket.GetComponent<Loc02MG02Bucket>().amountOfWater = water;
            mg.buckets.Add(bucket);
        }
        GameHost.Fill(mg);
    }

    /// <summary>Hidden objects: nine things to click, each with its picture in the top row.</summary>
    static void MG3()
    {
        Loc02MG03 mg = Engine.CreatePrefab("MiniGames/Loc02/MG3", "MG3").AddComponent<Loc02MG03>();
        Transform up = Obj("Up", mg.transform).transform;
        for (int i = 1; i <= 9; i++)
        {
            Obj("thing" + i, mg.transform, typeof(Button), typeof(Loc02MG03Collectible));
            mg.objectsUp.Add(Obj("thing" + i, up, typeof(Animator)));
        }
        GameHost.Fill(mg);
    }

    /// <summary>Antenna: buttons 1-4 on their panel, six lamps and the hidden reward.</summary>
    static void MG4()
    {
        Loc02MG04 mg = Engine.CreatePrefab("MiniGames/Loc02/MG4", "MG4").AddComponent<Loc02MG04>();
        Loc02MG04Panel panel = Obj("Panel", mg.transform, typeof(Loc02MG04Panel)).GetComponent<Loc02MG04Panel>();
        for (int n = 1; n <= 4; n++)
        {
            panel.buttons.Add(Obj(n.ToString(), panel.transform, typeof(Button), typeof(Animator), typeof(Loc02MG04Button)));
            panel.buttons[n - 1].GetComponent<Loc02MG04Button>().buttonNumber = n;
        }
        mg.lamps = Obj("Lamps", mg.transform, typeof(Loc02MG04Lamps)).GetComponent<Loc02MG04Lamps>();
        for (int i = 0; i < 6; i++) Obj("Lamp", mg.lamps.transform, typeof(Image), typeof(Animator));
        mg.reward = Obj("reward", mg.transform);
        mg.reward.SetActive(false);
        GameHost.Fill(mg);
    }

    /// <summary>Colours: four colour slots, the check button and an Up and a Down arrow per slot.</summary>
    static void MG5()
    {
        Loc02MG05 mg = Engine.CreatePrefab("MiniGames/Loc02/MG5", "MG5").AddComponent<Loc02MG05>();
        Loc02MG05ColorPanel colors = Obj("Colors", mg.transform, typeof(Loc02MG05ColorPanel)).GetComponent<Loc02MG05ColorPanel>();
        for (int i = 0; i < 4; i++) Obj("Color", colors.transform, typeof(Image), typeof(Loc02MG05Color));
        Loc02MG05Buttons buttons = Obj("Buttons", mg.transform, typeof(Loc02MG05Buttons)).GetComponent<Loc02MG05Buttons>();
        buttons.colorPanel = colors;
        Obj("Check", buttons.transform, typeof(Button));
        for (int n = 1; n <= 4; n++)
            foreach (string arrow in new[] { " Up", " Down" }) Obj(n + arrow, buttons.transform, typeof(Button), typeof(Loc02MG05Button));
        GameHost.Fill(mg);
    }
}
