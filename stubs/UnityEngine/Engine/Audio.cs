// Stand-in for the engine's audio types (AudioSource, AudioClip, AudioMixer, AudioMixerGroup): plain holders of the play state and values, no sound.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // A placeholder clip has no samples; a clip made by Create lasts lengthSamples / frequency seconds.
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }

    public class AudioSource : Behaviour
    {
        private bool playing, paused;
        private float playStart, pausedAt;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time { get; set; }
        public float maxDistance { get; set; } = 500f;
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }

        // A source plays from Play until Stop or Pause, or until its clip has run (its length over
        // its pitch, on the unscaled clock, as audio ignores the time scale) unless it loops.
        public bool isPlaying => playing && !paused && isActiveAndEnabled && (loop || Time.unscaledTime - playStart <= (clip == null ? 0f : clip.length / pitch));

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
            paused = false;
            time = 0f;
            playStart = Time.unscaledTime;
        }

        public void Stop()
        {
            playing = paused = false;
            time = 0f;
        }

        public void Pause()
        {
            if (!paused) pausedAt = Time.unscaledTime;
            paused = playing;
        }

        // The paused time does not count towards the clip's end.
        public void UnPause()
        {
            if (paused) playStart += Time.unscaledTime - pausedAt;
            paused = false;
        }

        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object { }
}
