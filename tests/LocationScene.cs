using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scene content every location needs (its camera, the "Canvas", the HUD with the hint
/// mini-game, the inventory list with its window prefab, the hint and content managers and the
/// location's own managers with its mini-game manager and the skip button), and the player's ways into it and through its inventory.
/// </summary>
public static class LocationScene
{
    /// <summary>From the boot to the menu, then into the location from the levels panel (its cutscene watched); content adds the test's own objects, early ones that start before the location's managers.</summary>
    public static void Enter(string loc, Action content = null, Action early = null)
    {
        GameHost.SceneBuilders[loc] = () => { early?.Invoke(); Build(loc); content?.Invoke(); };
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        ProfileManager.Instance.SaveString(loc + "Cutscene", "Watched");
        MainMenuManager.Instance.CheatPlayLevel(loc.Substring(4));
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == loc));
        Engine.Frame();
    }

    /// <summary>The pause panel's main-menu button, then the profile's save slot back into loc.</summary>
    public static void LeaveAndComeBack(string loc)
    {
        GameHost.Add<PausePanel>().ToMainMenu();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        SaveLoadPanel.Instance.slots[0].GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == loc));
        Engine.Frame();
    }

    /// <summary>Waits out the open mini-game's skip timer, presses the skip button once it shows and lets the game close.</summary>
    public static void SkipOpenMiniGame()
    {
        Engine.Frame();
        Engine.RunSeconds(61f, 0.5f);
        Assert.True(SkipMG.Instance.skipButton.gameObject.activeSelf);
        SkipMG.Instance.skipButton.onClick.Invoke();
        Engine.RunSeconds(3f, 0.1f);
    }

    /// <summary>The mini-game closed, its close sound played, counted once as won.</summary>
    public static void AssertClosedAndCounted<T>() where T : UnityEngine.Object
    {
        Assert.Null(UnityEngine.Object.FindObjectOfType<T>());
        Assert.Contains("close_mg", SoundManager.Instance.effectsSource.played);
        Assert.Equal(1, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgDoneStatName));
    }

    /// <summary>From any scene back to the menu, the saved profile picked as its slot does, then into loc again from the levels panel.</summary>
    public static void Reenter(string loc)
    {
        string profile = ProfileManager.Instance.currentProfile.GetName();
        SceneManager.LoadScene("MainMenu");
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        Engine.Frame();
        ProfileManager.Instance.ChangeCurrentProfileByName(profile);
        MainMenuManager.Instance.CheatPlayLevel(loc.Substring(4));
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == loc));
        Engine.Frame();
    }

    static void Build(string loc)
    {
        var game = typeof(Journal).Assembly;
        GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(PostProcessingBehaviour), typeof(Animator));
        camera.tag = "MainCamera";
        Component cameraScript = camera.AddComponent(game.GetType(loc + "SmoothCamera2D") ?? game.GetType(loc + "Camera"));
        foreach (string area in new[] { "AreaA", "AreaB", "AreaC", "AreaD" })
            cameraScript.GetType().GetField("target_" + area).SetValue(cameraScript, Obj(area, null).transform);
        cameraScript.GetType().GetField("target").SetValue(cameraScript, cameraScript.GetType().GetField("target_AreaA").GetValue(cameraScript));
        GameHost.Fill(cameraScript);

        Transform canvas = Obj("Canvas", null).transform;
        canvas.gameObject.tag = "Canvas";
        HUD hud = Obj("HUD", canvas, typeof(HUD)).GetComponent<HUD>();
        hud.gameObject.tag = "HUD";
        hud.hintMG = HintWindow(hud.transform);
        GameHost.Fill(hud);
        GameHost.Fill(Obj("InventoryListManager", canvas, typeof(Animator), typeof(InventoryListManager)).GetComponent<InventoryListManager>()).prefabWindow = WindowPrefab();
        GameHost.Fill(Obj("HintManager", canvas, typeof(HintManager)).GetComponent<HintManager>());
        foreach (Type type in new[] { typeof(LocContentManager), typeof(AreaBlocks), typeof(SwipeManager), game.GetType(loc + "Manager"), game.GetType(loc + "QuestImplementation"), game.GetType(loc + "HiddenPanelsManager"), game.GetType(loc + "MGManager"), typeof(SkipMG) })
            GameHost.Fill(Obj(type.Name, null, type).GetComponent(type));
        Engine.CreatePrefab("FX/StarWayParticles", "StarWayParticles").AddComponent<ItemFlyer>();
    }

    /// <summary>The hint mini-game window: 15 fields, 15 berry places, row arrows Left/Right 1-3 and column arrows Up/Down 1-5.</summary>
    static GameObject HintWindow(Transform hud)
    {
        GameObject window = Obj("HintMG", hud, typeof(HintMG));
        window.SetActive(false);
        Obj("CloseTexture", window.transform, typeof(Button));
        HintMGFields fields = Obj("HintMGFields", window.transform, typeof(HintMGFields)).GetComponent<HintMGFields>();
        fields.hintMG = window.GetComponent<HintMG>();
        fields.fieldsHolder = Obj("Fields", fields.transform);
        fields.berriesHolder = Obj("Berries", fields.transform);
        for (int i = 0; i < 15; i++)
        {
            Obj("Field", fields.fieldsHolder.transform, typeof(Image), typeof(Animator), typeof(HintMGField));
            Obj("Berrie", fields.berriesHolder.transform, typeof(Image), typeof(HintMGBerrie));
        }
        foreach (string side in new[] { "Left", "Right", "Up", "Down" })
        {
            Transform arrows = Obj(side, window.transform).transform;
            for (int n = 1; n <= (side == "Left" || side == "Right" ? 3 : 5); n++)
                Obj(n.ToString(), arrows, typeof(Button), typeof(HintMGMover)).GetComponent<HintMGMover>().fields = fields;
        }
        return window;
    }

    /// <summary>An inventory window: its item is dragged only once collected.</summary>
    static GameObject WindowPrefab()
    {
        GameObject root = Engine.CreatePrefab("Prefabs/InventoryWindow", "InventoryWindow");
        InventoryWindow window = root.AddComponent<InventoryWindow>();
        window.anim = root.AddComponent<Animator>();
        window.hint = Obj("hint", root.transform);
        Obj("hintImage", window.hint.transform, typeof(Image));
        window.questItem = Obj("questItem", root.transform, typeof(Image), typeof(CanvasGroup), typeof(BoxCollider2D), typeof(InventoryWindowItem), typeof(DragHandler));
        window.questItem.GetComponent<CanvasGroup>().blocksRaycasts = false;
        window.questItem.GetComponent<InventoryWindowItem>().inventoryWindow = window;
        window.questmark = Obj("questmark", root.transform, typeof(Animator), typeof(Image));
        GameHost.Fill(window);
        DragHandler drag = window.questItem.GetComponent<DragHandler>();
        drag.draggable = false;
        drag.parent = window.frame.gameObject;
        return root;
    }

    /// <summary>A new object under parent with the given components, not filled.</summary>
    public static GameObject Obj(string name, Transform parent, params Type[] with)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        foreach (Type type in with) go.AddComponent(type);
        return go;
    }

    /// <summary>The live object of that name.</summary>
    public static GameObject Named(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject;

    /// <summary>The item of the inventory window showing itemName, or null.</summary>
    public static GameObject Item(string itemName)
    {
        GameObject window = InventoryListManager.Instance.GetInventoryWindowByItemName(itemName);
        return window == null ? null : window.GetComponent<InventoryWindow>().questItem;
    }

    /// <summary>Drags the window item of itemName and drops it on target, as the event system does.</summary>
    public static void Drop(string itemName, GameObject target) => Drag(Item(itemName), target);

    /// <summary>Drags item onto target and lets it go, as the event system does (drop before end drag).</summary>
    public static void Drag(GameObject item, GameObject target)
    {
        var data = new PointerEventData(EventSystem.current) { pointerDrag = item };
        ExecuteEvents.Execute<IBeginDragHandler>(item, data, (h, d) => h.OnBeginDrag((PointerEventData)d));
        ExecuteEvents.Execute<IDropHandler>(target, data, (h, d) => h.OnDrop((PointerEventData)d));
        ExecuteEvents.Execute<IEndDragHandler>(item, data, (h, d) => h.OnEndDrag((PointerEventData)d));
        Engine.Frame();
    }

    /// <summary>A pointer click on the object (a window item picks it up, a slot takes the held item).</summary>
    public static void Click(GameObject target)
    {
        ExecuteEvents.Execute<IPointerClickHandler>(target, new PointerEventData(EventSystem.current), (h, d) => h.OnPointerClick((PointerEventData)d));
        Engine.Frame();
    }

    /// <summary>Pointer enter (true) or exit (false), as the event system sends on hover.</summary>
    public static void Hover(GameObject target, bool enter)
    {
        var data = new PointerEventData(EventSystem.current);
        if (enter) ExecuteEvents.Execute<IPointerEnterHandler>(target, data, (h, d) => h.OnPointerEnter((PointerEventData)d));
        else ExecuteEvents.Execute<IPointerExitHandler>(target, data, (h, d) => h.OnPointerExit((PointerEventData)d));
    }
}
