/*
 * One long test walks Loc02's quest chain from the broken door to the machine part that ends the
 * chapter. Items are taken from the scene and dropped on slots named after their quest IDs. Givers
 * are clicked to take quests first, and three mini-games are skipped instead of played. Partway
 * through, the test leaves for the menu and comes back to check that the saved progress rebuilds
 * every changed prop. Each step relies on the state the steps before it left behind, so their
 * order matters.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static L02Scene;
using static LocationScene;

public class L02StoryTests : GameTest
{
    static Loc02States States => ProfileManager.Instance.loc02States;
    static bool Done(string id) => Journal.Instance.GetQuestDoneStatusByID(id);
    static bool Taken(string id) => Journal.Instance.GetQuestTakenStatusByID(id);
    /// <summary>
    /// The giver's onClick is invoked directly. Only slots built as givers carry a Button.
    /// </summary>
    static void Give(string giver) => Named(giver).GetComponent<Button>().onClick.Invoke();

    /// <summary>Opens mini-game k from its prop's button and skips it once its skip button shows.</summary>
    static void Skip(GameObject prop, int k)
    {
        LocationScene.Click(prop);
        LocationScene.SkipOpenMiniGame();
        // A different flag proves each skip. MG4 saves "Wait" under L2MG4 because its reward is
        // still to be taken, and MG3 sets mg03Done. Any other k checks mg02Done.
        Assert.True(k == 4 ? ProfileManager.Instance.GetString("L2MG4") == "Wait" : k == 3 ? States.mg03Done : States.mg02Done);
    }

    [Fact]
    public void L02_Q_FromTheBrokenDoorToTheMachinePartWithAReturnToTheMenuOnTheWay()
    {
        Enter();
        // No step before this one takes Q201, yet it must show as taken within 2 s of entering.
        Assert.True(GameHost.RunUntil(() => Taken("Q201"), 2f));
        Use("ci_loop", "Q201_Door");
        Take("ci_bolt");
        // Dropping the bolt on the fly's slot is refused with the wrong-item sound. The bolt stays
        // in the inventory for the door.
        LocationScene.Drop("ci_bolt", Named("Q202_Fly"));
        Assert.Contains("task_item_use_wrong", SoundManager.Instance.effectsSource.played);
        LocationScene.Drop("ci_bolt", Named("Q201_2_Door"));
        // Finishing Q201_2 opens the way to area B and moves the camera to area 2.
        Assert.True(Done("Q201_2") && Loc02AreaADoor.Instance.toB.activeSelf && States.CameraArea == 2);

        // These four quests are taken before their items are used.
        foreach (string giver in new[] { "Q202_Fly", "Q210_Rails", "Q204_Pump", "Q212_Flags" }) Give(giver);
        Use("ci_gear", "Q202_Fly");
        Use("ci_spring", "Q202_2_Fly");
        Assert.True(Loc02Fly.Instance.flyFixed.activeSelf && Taken("Q203"));
        Use("ci_bucket", "Q207_Buckets");
        Use("ci_rail", "Q210_Rails");
        Use("ci_wheel", "Q211_Control");
        Use("ci_flag", "Q212_Flags");
        Assert.True(Done("Q212") && States.Q212Done && Loc02Flags.Instance.flags.activeSelf);
        Use("ci_piston", "Q204_Pump");
        Use("ci_hose", "Q204_2_Pump");
        // The test waits 6.1 s before it checks for the first drop and the grass pointer.
        Engine.RunSeconds(6.1f);
        Assert.True(L2DropHandler.Instance.drops[0].activeSelf && Loc02Grass.Instance.mgPointer.activeSelf);

        // Skipping the grass game shows ci_key, which opens the cellar lock.
        Skip(Loc02Grass.Instance.gameObject, 3);
        Take("ci_key");
        LocationScene.Drop("ci_key", Named("Q203_Lock"));
        Named("Loc02CellarDoor").GetComponent<Loc02CellarDoor>().ClickOnCellarDoor();   // its door's button
        Assert.True(Loc02HiddenPanelsManager.Instance.Cellar.activeSelf);
        Loc02HiddenPanelsManager.Instance.HideTargetPanel();
        Use("ci_button", "Q213_Control");
        Assert.True(L2Control.Instance.fixedControl.activeSelf && !L2Control.Instance.brokenControl.activeSelf);
        Assert.True(Taken("Q208") && L2Locomotive.Instance.locomotiveMoved.activeSelf);
        Use("ci_clock", "Q208_Oven");   // the oven takes the clock at once
        Assert.True(Done("Q208") && Taken("Q217"));

        // To the menu and back.
        LocationScene.LeaveAndComeBack("Loc02");
        Assert.True(Loc02AreaADoor.Instance.toB.activeSelf && Loc02Fly.Instance.flyFixed.activeSelf && Loc02Rails.Instance.fixedRails.activeSelf);
        Assert.True(Loc02Pump.Instance.pistonGO.activeSelf && Loc02Grass.Instance.key == null && L2DropHandler.Instance.drops[0].activeSelf);
        Assert.True(L2Locomotive.Instance.locomotiveMoved.activeSelf && Loc02SmoothCamera2D.Instance.target.name == "AreaB");
        // After the reload, the oven's slot has its clock-holding name.
        Assert.NotNull(Named("Q208_Oven_With_Clock").GetComponent<Slot>());
        Skip(Named("Q207_Buckets"), 2);   // the hose has emptied the buckets: they stay off the pump
        Assert.True(Loc02Buckets.Instance == null && !Loc02Pump.Instance.waterBucket.activeSelf);

        Give("Q216_Poles");
        Use("ci_cloth", "Q216_Poles");
        Use("ci_pin", "Q216_2_Slot");
        Give("Q215_ToyBox");
        Use("ci_box_key", "Q215_ToyBox");
        Use("ci_valve", "Q208_Oven_With_Clock");
        Assert.True(Done("Q217") && Taken("Q209") && Loc02ToyBox.Instance.opened.activeSelf);

        // The pot quest runs in order: seed, then the empty bottle, then seven drops, then the
        // full bottle.
        Give("Q206_Pot");
        Use("ci_seed", "Q206_Pot");
        Take("ci_bottle");
        // The seven drops fill the bottle. The extra 1.2 s lets the full bottle reach the
        // inventory.
        for (int i = 1; i <= 7; i++) Take("ci_drop (" + i + ")");
        Engine.RunSeconds(1.2f);
        Assert.True(Inventory.Instance.isInventoryContainsItemAndCollected("ci_bottle_full"));
        LocationScene.Drop("ci_bottle_full", Named("Q206_Pot_Finished"));
        Assert.True(Done("Q206c") && Loc02Pot.Instance.flower.activeSelf);
        Use("ci_flower", "Q205_HouseDoor");
        Assert.True(Loc02HouseDoor.Instance.mgPointer.activeSelf && Loc02Antenna.Instance.pointer.activeSelf);

        Skip(Loc02Antenna.Instance.gameObject, 4);
        Object.FindObjectOfType<Loc02MG04>().TakeItem();   // its reward's button
        Engine.RunSeconds(1.2f);
        // The yellow bulb already came from the MG4 reward, so it is only dropped and not taken
        // from the scene.
        foreach (string part in new[] { "ci_catalyst", "ci_bulb_green" }) Use(part, "Q208_Oven_Finished");
        LocationScene.Drop("ci_bulb_yellow", Named("Q208_Oven_Finished"));
        Assert.True(Done("Q209") && Taken("Q214") && Loc02Spider.Instance.slot.activeSelf);
        Assert.Contains("ACH_07", AchievementManager.Instance.achievements);
        Loc02Oven.Instance.TakeItem();   // the oil bottle's button
        Engine.RunSeconds(1.2f);
        LocationScene.Drop("ci_oil_bottle", Named("Q214_Spider"));
        Assert.True(Done("Q214") && States.Q214Done);

        // Moving the camera to AreaD takes about 2 s and sets CameraArea to 4.
        Loc02SmoothCamera2D.Instance.GoToArea("AreaD");
        Engine.RunSeconds(2.1f);
        Assert.Equal(4, States.CameraArea);
        Named("Loc02DrawerDoor").GetComponent<Loc02DrawerDoor>().ShowCupboard();
        Assert.True(Loc02HiddenPanelsManager.Instance.Cupboard.activeSelf);
        Loc02HiddenPanelsManager.Instance.HideTargetPanel();
        // Taking the part loads the Chapter scene and saves Loc03 as the next scene.
        Named("machinePart").GetComponent<L2JamMachinePart>().TakePart();   // its button
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Chapter", 2f));
        Assert.Contains("ACH_08", AchievementManager.Instance.achievements);
        Assert.Equal("Loc03", ProfileManager.Instance.GetScene());
    }
}
