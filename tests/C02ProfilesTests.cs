/*
 * Drives the menu's save slots through two new games and checks that each slot keeps its own
 * progress. PlayNewGame takes the first empty slot, marks one quest done in Loc01 and returns
 * through the pause panel, so each call must start with MainMenu active. The test then deletes a
 * slot with its X, names a new profile with the on-screen keyboard and reloads the slot that is
 * left.
 */
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C02ProfilesTests : GameTest
{
    /// <summary>
    /// Invokes onClick directly, so it skips the IsInteractable check that a pointer click on a
    /// Button would make.
    /// </summary>
    static void Click(Component button)
    {
        button.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// Waits for the scene by name, then steps one frame before the caller touches the new scene's
    /// objects.
    /// </summary>
    static void Open(string scene)
    {
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == scene));
        Engine.Frame();
    }

    // A new game from the first empty slot, its progress, then the pause panel's main-menu button.
    static void PlayNewGame(string doneQuest)
    {
        MainMenuManager.Instance.SetTutorialDone();
        SaveLoadPanel.Instance.Show();
        Click(GameHost.FirstEmptySlot());
        Open("Loc01");
        // Only a quest string is saved here, so the slot later reads 0%; in the saves test it is
        // AddPercents that moves it to 1%.
        ProfileManager.Instance.SaveString(doneQuest, "done");
        GameHost.Add<PausePanel>().ToMainMenu();
        Open("MainMenu");
    }

    [Fact]
    public void C02_Profiles_TwoNewGamesTakeTwoSlotsEachContinuesItsOwnAndDeletingOneKeepsTheOther()
    {
        Open("MainMenu");
        PlayNewGame("Q101");
        PlayNewGame("Q102");
        SaveLoadPanel.Instance.Show();
        SaveLoadSlot first = SaveLoadPanel.Instance.slots[0], second = SaveLoadPanel.Instance.slots[1];
        Assert.True(first.closeButton.gameObject.activeSelf && second.closeButton.gameObject.activeSelf);
        // The header shows a percent, and the slot image is named after the saved scene.
        Assert.Equal("0%", second.header.text);
        Assert.Equal("save_Loc01", second.GetComponent<Image>().overrideSprite.name);

        Click(first);
        Open("Loc01");
        Assert.Equal("done", ProfileManager.Instance.GetString("Q101"));
        Assert.False(ProfileManager.Instance.HasKey("Q102"));
        GameHost.Add<PausePanel>().ToMainMenu();
        Open("MainMenu");

        // Its X deletes the first; pressed again it names no profile and deletes nothing.
        SaveLoadPanel.Instance.Show();
        Click(SaveLoadPanel.Instance.slots[0].closeButton);
        Click(SaveLoadPanel.Instance.slots[0].closeButton);
        Assert.Single(ProfileManager.Instance.profiles);

        // The on-screen keyboard, shown from the profile view, names the next new profile.
        ProfileCreator creator = ProfileCreator.Instance;
        creator.ShowProfileView(false);
        // Fill is given the new ProfileBuilder and returns it. The key added under it is named A,
        // and that name is what Find looks up below.
        ProfileBuilder keyboard = GameHost.Fill(creator.profileView.AddComponent<ProfileBuilder>());
        GameHost.Add<ProfileBuilderKeyboardButton>(keyboard.transform, typeof(Button)).name = "A";
        creator.profileSelector.AddComponent<ProfileSelector>();
        // The selector is hidden and the view shown only after both components exist, and a frame
        // runs before any key is pressed.
        creator.ShowProfileSelector(false);
        creator.ShowProfileView(true);
        Engine.Frame();
        Click(keyboard.transform.Find("A"));
        Click(keyboard.transform.Find("A"));
        keyboard.CreateProfile();
        // Two presses of A give the name AA, and creating the profile leaves neither builder nor
        // selector with an Instance.
        Assert.Equal("AA", ProfileManager.Instance.currentProfile.GetName());
        Assert.True(ProfileBuilder.Instance == null && ProfileSelector.Instance == null);

        // Deleting slot 0 does not take the other game with it: slot 1 still loads the run with
        // Q102 done.
        Click(SaveLoadPanel.Instance.slots[1]);
        Open("Loc01");
        Assert.Equal("done", ProfileManager.Instance.GetString("Q102"));
    }
}
