/*
 * Follows the music and the blur from the menu into Loc01 and through play there. The menu slider
 * is set to 0.5, and the launch lowers the music to about 0.3, then near 0.1, while a blur of size
 * 3 shrinks to about 2. A second later the blur is gone and the music is back near 0.5. The
 * ten-second Loc01 track must not restart within 11 seconds but must within 14. Last, a blur-out
 * and a blur-in check the fade up to the slider and down to silence.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class C06SoundTests : GameTest
{
    [Fact]
    public void C06_Sound_EffectsOnceBlurFadesMusicAndThePlaylistMovesOnAfterTrackAndPause()
    {
        GameObject blurOut = Engine.CreatePrefab("FX/BlurOutPanel", "BlurOutPanel");
        blurOut.AddComponent<Image>();
        blurOut.AddComponent<BlurController>().size = 3f;
        // A ten-second clip lets the replay timing below be measured in whole seconds.
        Engine.RegisterResource("Audio/loc01_background_music", new AudioClip { name = "loc01_background_music", length = 10f });
        // The Loc01 builder makes only a HUD-tagged object and a Loc01Manager.
        GameHost.SceneBuilders["Loc01"] = () => { new GameObject("HUD").tag = "HUD"; GameHost.Add<Loc01Manager>(); };
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        SoundManager sound = SoundManager.Instance;
        Assert.Equal("mm_background", sound.musicSource.clip.name);
        Assert.Equal((0.8f, 0.8f), (sound.musicVolume, sound.effectsVolume));   // a fresh install's volumes
        sound.SetMusicVolume(0.5f);

        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => sound.effectsSource.played.Contains("level_launch")));
        Engine.RunFrames(20);
        // Twenty frames into the launch, the music is partway down from the 0.5 slider value.
        Assert.InRange(sound.musicSource.volume, 0.2f, 0.4f);

        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        Engine.RunFrames(10);
        BlurController blur = Object.FindObjectOfType<BlurController>();
        Assert.InRange(blur.GetComponent<Image>().material.GetFloat("_Size"), 1.5f, 2.5f);
        Assert.InRange(sound.musicSource.volume, 0.05f, 0.2f);
        Engine.RunSeconds(1);
        Assert.True(blur == null);
        Assert.InRange(sound.musicSource.volume, 0.5f, 0.52f);
        // The launch ran for many frames but played level_launch once only.
        Assert.Single(sound.effectsSource.played, "level_launch");

        int plays = sound.gameplaySource.played.Count(c => c == "loc01_background_music");
        Engine.RunSeconds(11);
        // No replay in the next 11 seconds but one by 14, so the next play of the ten-second track
        // waits past its end.
        Assert.Equal(plays, sound.gameplaySource.played.Count(c => c == "loc01_background_music"));
        Engine.RunSeconds(3);
        Assert.Equal(plays + 1, sound.gameplaySource.played.Count(c => c == "loc01_background_music"));

        // A location entered with no fade-out before it (the levels panel): both tracks rise from silence to the slider.
        FXManager.Instance.CreateBlurOut();
        Engine.RunSeconds(2);
        Assert.InRange(sound.musicSource.volume, 0.5f, 0.52f);
        // Both sources end at the same volume after rising.
        Assert.Equal(sound.musicSource.volume, sound.gameplaySource.volume);
        // A fade-out (a level's end) stops at silence, and the slider holds after it.
        FXManager.Instance.CreateBlurIn();
        Engine.RunSeconds(1);
        Assert.Equal(0f, sound.musicSource.volume);
        sound.SetMusicVolume(0.7f);
        Engine.RunSeconds(1);
        Assert.Equal(0.7f, sound.musicSource.volume);
    }
}
