using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class L06StoryTests : GameTest
{
    static Loc06States States => ProfileManager.Instance.loc06States;
    static bool Done(string id) => Journal.Instance.GetQuestDoneStatusByID(id);
    static bool Taken(string id) => Journal.Instance.GetQuestTakenStatusByID(id);
    static GameObject In(GameObject parent, string name) => parent.transform.Find(name).gameObject;
    static void Give(GameObject giver) => giver.GetComponent<Button>().onClick.Invoke();

    /// <summary>Picks the item up, and waits until its window lets it be used.</summary>
    static void Take(GameObject item)
    {
        Engine.Frame();
        Engine.Click(item);
        Engine.RunSeconds(1.2f, 0.1f);
    }

    [Fact]
    public void L06_Q_GardenFromTheFilterToTheMachinePartAndBack()
    {
        L06Scene.Enter();
        var played = SoundManager.Instance.effectsSource.played;
        Loc06HiddenPanelsManager panels = Loc06HiddenPanelsManager.Instance;
        Loc06Safe safe = Loc06Safe.Instance;
        Loc06River river = Loc06River.Instance;
        Loc06Books books = Loc06Books.Instance;
        Loc06BDoor door = Loc06BDoor.Instance;
        Loc06Flower flower = Loc06Flower.Instance;
        Assert.True(GameHost.RunUntil(() => Taken("Q606"), 2f));
        // The pumpkin door gives Q601 and takes its item back (by name, as the questmark window does not drag).
        GameObject pumpkin = LocationScene.Named("Q601_PumpkinDoor");
        Give(pumpkin);
        pumpkin.GetComponent<Slot>().OnDrop("mg_door_locked");
        Assert.True(Done("Q601") && States.Q601Done && !Inventory.Instance.isInventoryContainsItem("mg_door_locked"));

        // A: the vase takes the prop from the bag; B: the safe takes the roll from the chest.
        GameObject vase = In(Loc06Vase.Instance.gameObject, "Q604_Vase"), safeSlot = In(safe.safeClosed, "Q602_Safe");
        Give(vase);
        panels.ShowABag();
        Assert.Contains("loc06_open_hp_a_bag", played);
        Take(In(panels.aBag, "ci_6_prop"));
        panels.HideTargetPanel();
        Assert.False(panels.aBag.activeSelf);
        LocationScene.Drop("ci_6_prop", safeSlot);
        Assert.Contains("task_item_use_wrong", played);
        LocationScene.Drop("ci_6_prop", vase);
        Assert.True(Done("Q604") && Loc06Vase.Instance.subButton.activeSelf && Loc06Vase.Instance.GetComponent<Animator>().GetBool("Jump"));
        Loc06Camera.Instance.GoToArea("AreaB");
        Give(safeSlot);
        panels.ShowBChest();
        Take(In(panels.bChest, "ci_roll"));
        panels.HideTargetPanel();
        LocationScene.Drop("ci_roll", safeSlot);
        Assert.True(Done("Q602") && Taken("Q603"));

        // From A the box in C is reached through B; its number opens the safe.
        Loc06Camera.Instance.GoToArea("AreaA");
        panels.ShowSublocByName("cBox");
        Assert.Equal(2, States.CameraArea);
        Take(In(panels.cBox, "ci_6_number"));
        Assert.Equal(3, States.CameraArea);
        panels.HideTargetPanel();
        LocationScene.Drop("ci_6_number", In(safe.safeClosed, "Q603_Safe"));
        Assert.True(safe.safeOpened.activeSelf && !safe.safeClosed.activeSelf);
        Assert.Contains("ACH_18", AchievementManager.Instance.achievements);

        // The filter from the safe lets the pump and the table open their mini-games (skipped).
        Give(books.slot);
        Take(In(safe.safeOpened, "ci_filter"));
        Take(In(safe.safeOpened, "ci_6_card"));
        LocationScene.Drop("ci_filter", river.pump);
        Assert.True(river.filter.activeSelf && river.mgPointer.activeSelf && Loc06Table.Instance.mgPointer.activeSelf);
        river.pump.GetComponent<Button>().onClick.Invoke();
        LocationScene.SkipOpenMiniGame();
        Assert.True(States.mg01Done && Taken("Q611") && river.pumpWater.activeSelf);
        Loc06Table.Instance.table.onClick.Invoke();
        LocationScene.SkipOpenMiniGame();
        Take(Loc06Table.Instance.valve);
        LocationScene.Drop("ci_6_valve", river.pump);
        Assert.True(river.valve.activeSelf && river.waterBucket.activeSelf && !river.emptyBucket.activeSelf);

        // The card opens the books' memory game (skipped), which gives the key to the door to D.
        LocationScene.Drop("ci_6_card", books.slot);
        books.mgLoader.GetComponent<Button>().onClick.Invoke();
        LocationScene.SkipOpenMiniGame();
        Give(door.planks);
        panels.ShowCSub();
        Take(In(panels.cSub, "ci_6_mounting_tool"));
        panels.HideTargetPanel();
        LocationScene.Drop("ci_6_mounting_tool", door.planks);
        Take(books.key);
        LocationScene.Drop("ci_6_key", door.doorLock);
        Engine.RunSeconds(2.1f, 0.1f);
        Assert.True(door.planks == null && door.doorLock == null && Taken("Q608"));
        Assert.Equal(4, States.CameraArea);
        Assert.Equal(3, SaveManager.Instance.GetInt(XboxLiveManager.Instance.mgSkipStatName));

        // The flower in C: dirt and seeds from D's cupboards, water from the pump.
        Loc06Camera.Instance.GoToArea("AreaC");
        Engine.RunSeconds(1.1f, 0.1f);
        Assert.Equal(3, States.CameraArea);
        Give(flower.slot);
        panels.ShowDCupboard1();
        Take(In(panels.dCupboard1, "ci_6_bag"));
        panels.HideTargetPanel();
        LocationScene.Drop("ci_6_bag", flower.slot);
        Assert.Equal("Q609_2_EmptyCup", flower.slot.name);
        panels.ShowDCupboard2();
        Take(In(panels.dCupboard2, "ci_6_seed"));
        panels.HideTargetPanel();
        LocationScene.Drop("ci_6_seed", flower.slot);
        Assert.Equal("Q610_FlowerCup", flower.slot.name);
        Take(river.waterBucket);
        LocationScene.Drop("ci_6_water_bucket", flower.slot);
        Assert.True(flower.dirt.activeSelf && flower.flowers.activeSelf && Done("Q610"));

        // The flowers chase the spiders in D, through the opened door; the brum made of its two
        // parts clears the webs.
        Take(flower.flowers);
        door.toD.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(4, States.CameraArea);
        LocationScene.Drop("ci_6_flowers", In(Loc06Spider.Instance.gameObject, "Q608_Spider"));
        Assert.True(Loc06Spider.Instance.flowers.activeSelf && Taken("Q612"));
        panels.ShowABurrel();
        Take(In(panels.aBurrel, "ci_6_brum_part"));
        Take(In(panels.aBurrel, "ci_6_stick"));
        panels.HideTargetPanel();
        Assert.True(Done("Q612") && Taken("Q613") && Inventory.Instance.isInventoryContainsItemAndCollected("ci_brum"));
        Assert.Null(LocationScene.Item("ci_6_stick"));
        Engine.RunSeconds(1f, 0.1f);   // the brum's window lets it go a second after it is collected
        LocationScene.Drop("ci_brum", In(Loc06Webs.Instance.gameObject, "Q613_Webs"));
        Assert.True(Taken("Q614") && Taken("Q615"));

        // Moving the bag and the box ends the level: the machine part shows, then Loc07 is next.
        Loc06Stuff.Instance.bag.onClick.Invoke();
        Loc06Stuff.Instance.box.onClick.Invoke();
        Assert.Contains("ACH_19", AchievementManager.Instance.achievements);
        Assert.Equal(1, States.CameraArea);
        Engine.RunSeconds(4.1f, 0.1f);
        Assert.Equal("Chapter", SceneManager.GetActiveScene().name);
        Assert.Equal("Loc07", ProfileManager.Instance.GetScene());
        Assert.True(Inventory.Instance.isInventoryContainsItemAndCollected("ci_6_machine_part") && !played.Contains("item_reject_sound"));
        int percents = ProfileManager.Instance.currentProfile.percents;
        Assert.Equal(16, percents);

        // Back into Loc06: what was done is shown again.
        LocationScene.Reenter("Loc06");
        Engine.RunSeconds(2.1f, 0.1f);
        Assert.Equal("Loc06", SceneManager.GetActiveScene().name);
        Assert.True(Loc06BDoor.Instance.planks == null && Loc06Books.Instance.slot == null && !Loc06Books.Instance.mgLoader.activeSelf);
        Assert.True(Loc06Safe.Instance.safeOpened.activeSelf && Loc06Vase.Instance.subButton.activeSelf && Loc06Spider.Instance.flowers.activeSelf);
        Assert.True(Loc06River.Instance.valve.activeSelf && Loc06River.Instance.filter.activeSelf && !Loc06Table.Instance.table.interactable);
        Assert.Equal("Q611_Pump", Loc06River.Instance.pump.name);
        Assert.Equal("Q610_FlowerCup", Loc06Flower.Instance.slot.name);
        Assert.True(Loc06Stuff.Instance.bagMoved && Loc06Stuff.Instance.boxMoved);
        Assert.Equal(percents, ProfileManager.Instance.currentProfile.percents);
        // Restored into A with the bag and box moved, the ending plays again and moves on once.
        Engine.RunSeconds(2.1f, 0.1f);
        Assert.Equal("Chapter", SceneManager.GetActiveScene().name);
        Assert.Equal("Loc07", ProfileManager.Instance.GetScene());
    }
}
