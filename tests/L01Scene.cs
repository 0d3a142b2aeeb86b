using System;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Loc01 with the MiniGames/Loc01/MGk prefabs, and the
/// player's way through each mini-game by its rule.
/// </summary>
public static class L01Scene
{
    static readonly int[] fixedWires = { 9, 21, 36, 40, 49, 61, 69, 71, 76, 79, 92 };

    public static void Enter(Action content = null)
    {
        LocationScene.Enter("Loc01", content);
    }

    /// <summary>A scene object with the given components, its inspector fields filled after set runs.</summary>
    public static T Add<T>(string name, Action<T> set = null, params Type[] with) where T : Component
    {
        T c = (T)LocationScene.Obj(name, null, with).AddComponent(typeof(T));
        set?.Invoke(c);
        return GameHost.Fill(c);
    }

    static T Prefab<T>(int k) where T : Component => Engine.CreatePrefab("MiniGames/Loc01/MG" + k, "MG" + k).AddComponent<T>();

    static GameObject Part(string name, Component mg, params Type[] with) => LocationScene.Obj(name, mg.transform, with);

    /// <summary>Wires 1 to 97, all authored at 0; the fixed pieces carry L1MG1SpecialButton.</summary>
    public static void RegisterMG1()
    {
        L1MG1Manager mg = Prefab<L1MG1Manager>(1);
        for (int n = 1; n <= 97; n++)
        {
            bool fixedWire = Array.IndexOf(fixedWires, n) >= 0;
            GameObject tile = Part(n.ToString(), mg, typeof(Image), typeof(Button), fixedWire ? typeof(L1MG1SpecialButton) : typeof(L1MG1Button));
            if (!fixedWire)
            {
                tile.GetComponent<L1MG1Button>().gm01Manager = mg;
                tile.GetComponent<L1MG1Button>().buttonType = n % 2 == 0 ? "buttonType1" : "buttonType2";
            }
            mg.buttons.Add(tile);
        }
        GameHost.Fill(mg);
    }

    /// <summary>Three disks, the three colour buttons, and the key-card slot of Q116 inside the game.</summary>
    public static L1MG2ButtonController RegisterMG2()
    {
        L1MG2Manager mg = Prefab<L1MG2Manager>(2);
        mg.slot = Part("Q116_MG2Slot", mg, typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot));
        L1MG2ButtonController disks = mg.gameObject.AddComponent<L1MG2ButtonController>();
        disks.mg02Manager = mg;
        disks.redDiskNumbers = disks.greenDiskNumbers = disks.yellowDiskNumbers = new GameObject[0];
        GameHost.Fill(disks);
        GameHost.Fill(mg);
        return disks;
    }

    /// <summary>22 pipe pieces authored at 0, in a CanvasGroup.</summary>
    public static void RegisterMG3()
    {
        L1MG3Manager mg = Prefab<L1MG3Manager>(3);
        mg.parts = Part("parts", mg, typeof(CanvasGroup));
        for (int i = 0; i < 22; i++)
            Part("piece", mg, typeof(BoxCollider2D), typeof(L1MG3Button)).GetComponent<L1MG3Button>().mg03Manager = mg;
        GameHost.Fill(mg);
    }

    /// <summary>Six knobs and the red button.</summary>
    public static void RegisterMG4()
    {
        L1MG4Manager mg = Prefab<L1MG4Manager>(4);
        mg.redButton = Part("redButton", mg, typeof(Image), typeof(Button)).GetComponent<Image>();
        for (int i = 0; i < 6; i++)
            Part("knob", mg, typeof(Button), typeof(L1MG4Button)).GetComponent<L1MG4Button>().mg04Manager = mg;
        GameHost.Fill(mg);
    }

    /// <summary>Keys "0" to "9", the code text, the red button and the two messages.</summary>
    public static void RegisterMG5()
    {
        L1MG5Manager mg = Prefab<L1MG5Manager>(5);
        mg.redButton = Part("redButton", mg, typeof(Image), typeof(Button)).GetComponent<Image>();
        for (int n = 0; n <= 9; n++)
            Part(n.ToString(), mg, typeof(Button), typeof(L1MG5Button)).GetComponent<L1MG5Button>().mg05Manager = mg;
        GameHost.Fill(mg);
    }

    /// <summary>Clicks every wire until it stands at its authored angle, in number order.</summary>
    public static void SolveMG1()
    {
        foreach (L1MG1Button tile in UnityEngine.Object.FindObjectsOfType<L1MG1Button>())
            for (int i = 0; i < 4 && tile.transform.eulerAngles.z != 0; i++)
                tile.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>Clicks every pipe piece until it stands at its authored angle.</summary>
    public static void SolveMG3()
    {
        foreach (L1MG3Button piece in UnityEngine.Object.FindObjectsOfType<L1MG3Button>())
            do Engine.Click(piece.gameObject); while (piece.transform.eulerAngles.z != 0);
        Engine.Frame();
    }

    /// <summary>Presses each key of the code on the pad.</summary>
    public static void Type(string digits)
    {
        foreach (char d in digits)
            Array.Find(UnityEngine.Object.FindObjectsOfType<L1MG5Button>(), k => k.name == d.ToString()).GetComponent<Button>().onClick.Invoke();
    }

    public static int Stat(bool skipped) => SaveManager.Instance.GetInt(skipped ? XboxLiveManager.Instance.mgSkipStatName : XboxLiveManager.Instance.mgDoneStatName);

    /// <summary>The open game is closed 2 s after its win, with the close sound.</summary>
    public static void AssertClosesAfterWin<T>() where T : Component
    {
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<T>());
        Engine.RunSeconds(2.1f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<T>());
        Assert.Contains("close_mg", SoundManager.Instance.effectsSource.played);
    }
}
