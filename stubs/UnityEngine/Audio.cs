// Stand-in for the Unity engine (headless): AudioSource and AudioClip. No sound is made and
// playback never advances; the source records what it was asked to play, for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Sound asset; a placeholder has length 0 unless the host sets it.</summary>
    public class AudioClip : Object
    {
        // Host interface: settable so a test can give a clip a duration in seconds.
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        float _volume = 1f;

        public AudioClip clip;

        // Host interface: names of the clips played through Play and PlayOneShot, in order.
        [NonSerialized] public List<string> played = new List<string>();

        /// <summary>0..1; values outside are clamped.</summary>
        public float volume
        {
            get => _volume;
            set => _volume = Math.Clamp(value, 0f, 1f);
        }

        public void Play()
        {
            if (!CanPlay()) return;
            if (clip != null) played.Add(clip.name);
        }

        public void Stop() { }

        /// <summary>Plays a clip over whatever plays; a null clip does nothing.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !CanPlay()) return;
            played.Add(clip.name);
        }

        bool CanPlay()
        {
            if (enabled && gameObject.activeInHierarchy) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }
    }
}
