/*
 * Each test plays one of Loc03's five mini-games, always making a wrong or refused move before the
 * winning one. It enters Loc03 through L03Scene.Enter and loads game k through Loc03MGManager.
 * Buttons are pressed through their onClick, and jigsaw pieces are dragged by sending Unity's
 * mouse messages. After a win, Closes checks that the manager's active game is cleared, that
 * "close_mg" played exactly once and that the done count is 1. Most tests then check the scene
 * prop the win unlocked.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class L03MiniGameTests : GameTest
{
    static Loc03States S => ProfileManager.Instance.loc03States;
    static int DoneCount => SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgDoneStatName);

    static T Open<T>(int k) where T : Component
    {
        L03Scene.Enter();
        Loc03MGManager.Instance.LoadMG(k);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Transform.Find with a plain name looks only at direct children, so a missing key throws and
    /// fails the test.
    /// </summary>
    static void Press(Transform parent, string name)
    {
        parent.Find(name).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>The won game closes once, after its wait, and is counted once.</summary>
    static void Closes()
    {
        // Assert.Single catches a game that closes or is counted twice after one win.
        Engine.RunSeconds(2.5f, 0.25f);
        Assert.True(Loc03MGManager.Instance.activeMG == null);
        Assert.Single(SoundManager.Instance.effectsSource.played, "close_mg");
        Assert.Equal(1, DoneCount);
    }

    [Fact]
    public void L03_MG1_KeypadOpensTheHouseDoorOn0942AfterAWrongCodeIsCleared()
    {
        Loc03MG01 mg = Open<Loc03MG01>(1);
        Transform keys = mg.transform.Find("Buttons");
        foreach (string d in new[] { "0", "9", "4", "1" }) Press(keys, d);
        Assert.Equal("0 9 4 1", mg.codeText.text);
        mg.checkButton.onClick.Invoke();
        // A wrong code is checked only when Check is pressed, and it empties the code text.
        Assert.Equal("", mg.codeText.text);
        Assert.Contains("loc03_mg01_error", SoundManager.Instance.effectsSource.played);

        foreach (string d in new[] { "0", "9", "4", "2" }) Press(keys, d);
        // No Check press comes after the fourth digit of 0942, so the right code is accepted as
        // soon as it is complete.
        Assert.True(S.mg01Done && Journal.Instance.GetQuestDoneStatusByID("Q305") && Journal.Instance.GetQuestTakenStatusByID("Q306"));
        Assert.Equal("green", mg.checkButton.GetComponent<Image>().overrideSprite.name);
        Closes();
        // Opening the house door moves the camera to area 2.
        Assert.Equal(2, S.CameraArea);
        Loc03HouseDoor.Instance.button.onClick.Invoke();   // now a passage
        Assert.Contains("loc03_a_door", SoundManager.Instance.effectsSource.played);
    }

    static void DragTo(GameObject part, Vector3 world)
    {
        // This factor converts world units to pixels for an orthographic camera, whose screen
        // height spans 2 × orthographicSize units. For example, a height of 1080 and a size of 5
        // give 108 px per unit.
        float k = Screen.height / (2f * Camera.main.orthographicSize);
        Vector3 d = world - part.transform.position;
        // The mouse starts at the origin for OnMouseDown and moves by the world offset d,
        // converted to pixels, for OnMouseDrag. OnMouseUp then fires with the mouse still there.
        Input.mousePosition = Vector3.zero;
        part.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(d.x * k, d.y * k, 0);
        part.SendMessage("OnMouseDrag");
        part.SendMessage("OnMouseUp");
    }

    [Fact]
    public void L03_MG2_JigsawPiecesSnapOnlyOnTheirOwnSlotAndTheSeventeenthWinsOnce()
    {
        Loc03MG02 mg = Open<Loc03MG02>(2);
        Loc03MG02Part[] parts = mg.GetComponentsInChildren<Loc03MG02Part>();
        DragTo(parts[0].gameObject, mg.slots[1].transform.position);   // another piece's slot
        Assert.NotNull(parts[0].GetComponent<Loc03MG02Part>());
        foreach (Loc03MG02Part part in parts)
            DragTo(part.gameObject, mg.slots.First(s => s.name == part.name).transform.position);
        // Each slot ends up holding exactly one piece.
        Assert.True(mg.slots.All(s => s.transform.childCount == 1));
        Assert.True(S.mg02Done && Journal.Instance.GetQuestTakenStatusByID("Q301"));
        Assert.True(Loc03Cabin.Instance.unlocked.activeSelf && !Loc03Cabin.Instance.closed.activeSelf);
        Closes();
        Loc03Cabin.Instance.Open();
        Assert.True(Loc03HiddenPanelsManager.Instance.aCabin.activeSelf);
    }

    [Fact]
    public void L03_MG3_SlidePuzzleMovesOnlyNextToTheGapAndWinsWithSingleTypeRows()
    {
        Loc03MG03 mg = Open<Loc03MG03>(3);
        Transform grid = mg.transform.Find("Icons");
        Press(grid, "A");   // cell 0 is not next to the gap
        Assert.Equal("A", grid.GetChild(0).name);
        // The gap starts at cell 6.
        Assert.Equal("Empty", grid.GetChild(6).name);
        grid.GetChild(1).GetComponent<Button>().onClick.Invoke();   // B slides down into the gap
        Assert.Equal("Empty", grid.GetChild(1).name);
        mg.transform.Find("Holder").GetChild(0).GetComponent<Button>().onClick.Invoke();   // only cell 2 takes it
        Assert.Equal("Empty", grid.GetChild(1).name);
        Press(mg.transform.Find("Right"), "1");   // row 1 turns right: the gap to cell 2
        Assert.Equal("Empty", grid.GetChild(2).name);
        Assert.False(S.mg03Done);
        // With the gap now at cell 2, the held piece fills it and wins the game.
        mg.transform.Find("Holder").GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.True(S.mg03Done && Journal.Instance.GetQuestTakenStatusByID("Q308"));
        Assert.True(Loc03Capsule.Instance.lightsYellow.activeSelf && Loc03Capsule.Instance.anim.GetBool("OpenDoors"));
        Closes();
        // The capsule door is destroyed, which Unity's == reports as null.
        Assert.True(Loc03Capsule.Instance.capsuleDoor == null);
    }

    [Fact]
    public void L03_MG4_TilesInOrderGiveTheSpiralKeyAfterAWrongTileResets()
    {
        Loc03MG04 mg = Open<Loc03MG04>(4);
        Press(mg.transform, "1");
        // Pressing 3 right after 1 is out of order. It resets the counter to 0/9 and makes tile 1
        // pressable again.
        Press(mg.transform, "3");
        Assert.Equal("0/9", mg.counter.text);
        Assert.True(mg.transform.Find("1").GetComponent<Button>().interactable);
        // Tiles 1 to 9 are pressed in order.
        for (int i = 1; i <= 9; i++) Press(mg.transform, i.ToString());
        Assert.True(Journal.Instance.GetQuestTakenStatusByID("Q312") && mg.reward.activeSelf);
        Assert.Equal("Wait", ProfileManager.Instance.GetString("L3MG4"));
        Closes();
        // The spiral key and mg04Done are only checked after Closes has run.
        Assert.True(S.mg04Done && Inventory.Instance.isInventoryContainsItemAndCollected("ci_spiral_key"));
        Assert.False(Loc03WeatherStation.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void L03_MG5_SwappedPartsWinOnlyInTheOrderTwelveToOne()
    {
        Loc03MG05 mg = Open<Loc03MG05>(5);
        Transform parts = mg.partsPanel.transform;
        Press(parts, "1");
        // Pressing two parts swaps them, so "12" now stands first.
        Press(parts, "12");
        Assert.False(S.mg05Done);
        Assert.Equal("12", parts.GetChild(0).name);
        Press(parts, "2");
        // Once 2 and 3 are swapped too, the order is complete, and the win also sets the control
        // panel flags.
        Press(parts, "3");
        Assert.True(S.mg05Done && S.controlPanel && Loc03Manager.Instance.controlPanelStatus);
        Assert.Contains("ACH_10", AchievementManager.Instance.achievements);
        Assert.False(Loc03ControlPanel.Instance.mgPointer.activeSelf);
        Closes();
    }
}
