/*
 * Builds a small Loc02 with a door, a fly that gives a quest and two collectable items, then
 * checks the quest chain. Entering takes Q201, and the fly gives nothing until Q201_2 is done. The
 * loop dropped on the fly is refused with a sound; dropped on the broken door it finishes Q201 and
 * shows the locked door. The bolt on the locked door finishes Q201_2 and takes Q207, after which
 * the fly gives Q202 and a gear item exists.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class C09QuestsTests : GameTest
{
    [Fact]
    public void C09_Quests_OpeningQuestSlotsGiverAndSavedStates()
    {
        // These locals are set inside the builder lambda, which runs when the location is entered.
        Loc02AreaADoor door = null;
        GameObject loop = null, bolt = null, flyGiver = null;
        LocationScene.Enter("Loc02", () =>
        {
            door = LocationScene.Obj("Loc02AreaADoor", null, typeof(Loc02AreaADoor)).GetComponent<Loc02AreaADoor>();
            door.broken = LocationScene.Obj("Q201_Door", door.transform, typeof(Image), typeof(Slot));
            door.locked = LocationScene.Obj("Q201_2_Door", door.transform, typeof(Image), typeof(Slot));
            // The locked door starts hidden, and finishing Q201 must make it active.
            door.locked.SetActive(false);
            GameHost.Fill(door);
            flyGiver = LocationScene.Obj("Q202_Fly", null, typeof(Image), typeof(Button), typeof(QuestGiver), typeof(Slot));
            loop = LocationScene.Obj("ci_loop", null, typeof(Image), typeof(CollectableItem));
            bolt = LocationScene.Obj("ci_bolt", null, typeof(Image), typeof(CollectableItem));
        });
        Journal journal = Journal.Instance;
        // The 2f argument bounds how long the wait for Q201 to be taken may run.
        Assert.True(GameHost.RunUntil(() => journal.GetQuestTakenStatusByID("Q201"), 2f));
        Assert.Equal("start", ProfileManager.Instance.GetString("Loc02"));
        Assert.Equal("taken", ProfileManager.Instance.GetString("Q201Quest"));
        Button fly = flyGiver.GetComponent<Button>();
        fly.onClick.Invoke();
        Assert.False(journal.GetQuestTakenStatusByID("Q202"));   // its prerequisite Q201_2 is not done

        Engine.Click(loop);
        Engine.RunSeconds(1.2f);
        // A drop on a target that takes no item plays the wrong-use sound and leaves Q201 undone.
        LocationScene.Drop("ci_loop", fly.gameObject);
        Assert.Contains("task_item_use_wrong", SoundManager.Instance.effectsSource.played);
        Assert.False(journal.GetQuestDoneStatusByID("Q201"));
        LocationScene.Drop("ci_loop", door.broken);
        Assert.True(journal.GetQuestDoneStatusByID("Q201") && ProfileManager.Instance.loc02States.Q201Done);
        Assert.Equal("done", ProfileManager.Instance.GetString("Q201"));
        Assert.True(journal.GetQuestTakenStatusByID("Q201_2") && door.locked.activeInHierarchy);

        Engine.Click(bolt);
        Engine.RunSeconds(1.2f);
        LocationScene.Drop("ci_bolt", door.locked);
        Assert.True(journal.GetQuestDoneStatusByID("Q201_2") && journal.GetQuestTakenStatusByID("Q207"));
        Assert.Equal(2, ProfileManager.Instance.loc02States.CameraArea);
        fly.onClick.Invoke();
        // Once Q201_2 is done, the same click on the fly now takes Q202 and saves it under the
        // giver's name.
        Assert.True(journal.GetQuestTakenStatusByID("Q202"));
        Assert.Equal("taken", ProfileManager.Instance.GetString("Q202_FlyQuest"));
        Assert.NotNull(LocationScene.Item("ci_gear"));
    }
}
