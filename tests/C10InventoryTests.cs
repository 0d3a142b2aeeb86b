/*
 * A single scenario drives the Loc01 inventory from start to end, and each step relies on the
 * state the previous one left. A collectable is first rejected because its quest is not taken.
 * Once the quest is taken, the item is collected with a flying icon and saved as "taken".
 * Collecting the second item combines the two into "hookstick", whose window shows a hint on
 * hover. The hookstick is then used on the small stairs slot. Finally, extra quest windows spill
 * onto a second list page, and a removal pulls them back.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class C10InventoryTests : GameTest
{
    [Fact]
    public void C10_Inventory_CollectCombineHintAndUseOnASlot()
    {
        GameObject hook = null, stick = null;
        Loc01Stairs stairs = null;
        LocationScene.Enter("Loc01", () =>
        {
            hook = LocationScene.Obj("ci_hook", null, typeof(Image), typeof(CollectableItem));
            stick = LocationScene.Obj("ci_stick", null, typeof(Image), typeof(CollectableItem));
            stairs = LocationScene.Obj("Loc01Stairs", null, typeof(Loc01Stairs)).GetComponent<Loc01Stairs>();
            stairs.stairsSmall = LocationScene.Obj("Q107b_Stairs", stairs.transform, typeof(Image), typeof(Slot));
            stairs.stairsEmpty = LocationScene.Obj("Q108_Stairs", stairs.transform, typeof(Image), typeof(Button), typeof(Slot));
            GameHost.Fill(stairs);
        });
        Inventory inventory = Inventory.Instance;
        // Before Q107 is taken, a click only plays the reject sound and leaves the item
        // uncollected.
        Engine.Click(hook);   // its quest is not taken yet
        Assert.Contains("item_reject_sound", SoundManager.Instance.effectsSource.played);
        Assert.False(inventory.GetInventoryItemByName("ci_hook").GetCollectedStatus());

        Journal.Instance.AddNewQuestByID("Q107");   // as the tutorial's last step (Q109) does
        InventoryWindow hookWindow = InventoryListManager.Instance.GetInventoryWindowByItemName("ci_hook").GetComponent<InventoryWindow>();
        // The window counts collected against needed, so an untaken hook reads "0/1".
        Assert.Equal("0/1", hookWindow.amount.text);
        Engine.Click(hook);
        Assert.NotNull(Object.FindObjectOfType<ItemFlyer>());
        Assert.True(hookWindow.collected && inventory.GetInventoryItemByName("ci_hook").GetCollectedStatus());
        Assert.Equal("taken", ProfileManager.Instance.GetString("ci_hook"));

        Engine.Click(stick);
        // The wait gives the combination time to finish before Q107 is checked as done and Q107b
        // as taken.
        Engine.RunSeconds(0.6f);
        Assert.True(Journal.Instance.GetQuestDoneStatusByID("Q107") && Journal.Instance.GetQuestTakenStatusByID("Q107b"));
        Assert.Null(LocationScene.Item("ci_hook"));
        Assert.False(inventory.isInventoryContainsItem("ci_stick"));
        Assert.True(inventory.GetInventoryItemByName("hookstick").GetCollectedStatus());

        GameObject hookstick = LocationScene.Item("hookstick");
        Animator windowAnim = hookstick.GetComponent<InventoryWindowItem>().inventoryWindow.anim;
        // OnMouseOver and OnMouseExit are sent directly, as a pointer would trigger them. Hover
        // raises both animator bools, and exit clears ShowHint.
        hookstick.SendMessage("OnMouseOver");
        Assert.True(windowAnim.GetBool("ShowHint") && windowAnim.GetBool("MakeBigger"));
        hookstick.SendMessage("OnMouseExit");
        Assert.False(windowAnim.GetBool("ShowHint"));

        Engine.RunSeconds(1.2f);
        // Picking the hookstick and then clicking the Q107b stairs slot uses it. The empty stairs
        // show, the item leaves the inventory, and ci_step appears.
        LocationScene.Click(hookstick);
        LocationScene.Click(stairs.stairsSmall);
        Assert.True(ProfileManager.Instance.loc01States.Q107bDone && stairs.stairsEmpty.activeSelf);
        Assert.Null(LocationScene.Item("hookstick"));
        Assert.False(inventory.isInventoryContainsItem("hookstick"));
        Assert.NotNull(LocationScene.Item("ci_step"));

        // A seventh window opens the second page; a removal brings it back and hides the buttons.
        foreach (string id in new[] { "Q102", "Q104", "Q111", "Q116" }) Journal.Instance.AddNewQuestByID(id);
        InventoryListManager list = InventoryListManager.Instance;
        // After the four quests are added, the overflowing window is the only child of invList2,
        // and nextButton lets the player reach it.
        Assert.Equal(1, list.invList2.transform.childCount);
        Assert.True(list.nextButton.gameObject.activeSelf);
        // Removing one item drops the count back to one page, so invList2 empties and nextButton
        // hides.
        inventory.RemoveItem("ci_honey");
        Assert.Equal(0, list.invList2.transform.childCount);
        Assert.False(list.nextButton.gameObject.activeSelf);
    }
}
