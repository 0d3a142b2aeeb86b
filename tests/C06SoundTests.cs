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
        Engine.RegisterResource("Audio/loc01_background_music", new AudioClip { name = "loc01_background_music", length = 10f });
        GameHost.SceneBuilders["Loc01"] = () => { new GameObject("HUD").tag = "HUD"; GameHost.Add<Loc01Manager>(); };
        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu"));
        SoundManager sound = SoundManager.Instance;
        Assert.Equal("mm_background", sound.musicSource.clip.name);
        sound.SetMusicVolume(0.5f);

        Engine.Frame();
        SaveLoadPanel.Instance.Show();
        GameHost.FirstEmptySlot().GetComponent<Button>().onClick.Invoke();
        Assert.True(GameHost.RunUntil(() => sound.effectsSource.played.Contains("level_launch")));
        Engine.RunFrames(20);
        Assert.InRange(sound.musicSource.volume, 0.2f, 0.4f);

        Assert.True(GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"));
        Engine.RunFrames(10);
        BlurController blur = Object.FindObjectOfType<BlurController>();
        Assert.InRange(blur.GetComponent<Image>().material.GetFloat("_Size"), 1.5f, 2.5f);
        Assert.InRange(sound.musicSource.volume, 0.05f, 0.2f);
        Engine.RunSeconds(1);
        Assert.True(blur == null);
        Assert.InRange(sound.musicSource.volume, 0.5f, 0.52f);
        Assert.Single(sound.effectsSource.played, "level_launch");

        int plays = sound.gameplaySource.played.Count(c => c == "loc01_background_music");
        Engine.RunSeconds(11);
        Assert.Equal(plays, sound.gameplaySource.played.Count(c => c == "loc01_background_music"));
        Engine.RunSeconds(3);
        Assert.Equal(plays + 1, sound.gameplaySource.played.Count(c => c == "loc01_background_music"));
    }
}
