/*
 * Declares the audio enums and serializable records that map each sound type or zone to clip
 * arrays with volume, pitch and loop settings, plus a component that plays clips. AudioPlayer
 * wraps a single AudioSource taken from its own GameObject. The positional PlaySound moves that
 * object and then calls the plain overload, so a 3D source plays from the given point.
 */
using UnityEngine;

namespace Audio.ManagerAudio
{
    public enum AUDIO_PLAYER_TYPE
    {
        AudioSource_2d,
        AudioSource_3d,
        AudioSource_2d_Loop,
        AudioSource_3d_Loop
    };

    /// <summary>
    /// One player of a BriteTiaController: plays on the AudioSource of its own object.
    /// </summary>
    public class AudioPlayer : MonoBehaviour
    {
        public AudioSource audiosource = null;
        public AudioClip clip = null;

        /// <summary>
        /// Finds the AudioSource lazily. An inspector-assigned source is used as is; otherwise
        /// GetComponent fills the field on first access, so later calls skip the lookup. Unity's
        /// object truthiness treats a destroyed source as missing, which triggers a fresh lookup.
        /// </summary>
        private AudioSource Source => this.audiosource ? this.audiosource : (this.audiosource = GetComponent<AudioSource>());

        public void PlaySound(AudioClip clip)
        {
            this.clip = clip;
            Source.clip = clip;
            Source.Play();
        }

        public void PlaySound(AudioClip clip, Vector3 position)
        {
            // Moving the transform first makes the source on this object play from the given
            // position; a fully 2D source ignores position.
            transform.position = position;
            PlaySound(clip);
        }

        public void Stop()
        {
            Source.Stop();
        }

        public void Pause(bool pause)
        {
            // Pause(false) calls UnPause, which resumes from where playback stopped rather than
            // restarting the clip.
            if (pause)
            {
                Source.Pause();
            }
            else
            {
                Source.UnPause();
            }
        }
    }

    public enum AudioGroup {
        MASTER,
        MUSIC,
        FX,
        CAR_FX,
        GAMEPLAY_FX,
        GUI
    };

    public enum MUSIC_ZONE
    {
        none,
        Menu,
        Gameplay
    };

    [System.Serializable]
    public class Music_Data
    {
        public MUSIC_ZONE music_Zone;
        public AudioClip[] clips = null;
    }

    public enum AMBIENT_ZONE
    {
        none,
        Menu,
        Gameplay,
        Example1
    };

    [System.Serializable]
    public class Ambient_Data
    {
        public AMBIENT_ZONE ambient_Zone;
        public AudioClip[] clips = null;
    }

    public enum GAMEPLAY_FX_SOUND_TYPE
    {
        None,
        GameplayFX_Flash,
        GameplayFX_Blueprint_obtain,
        GameplayFX_Sound_Workshop_Door,
        GameplayFX_Challenge_checkpoint
    }

    [System.Serializable]
    public class GameplayFX_SOUND
    {
        public GAMEPLAY_FX_SOUND_TYPE sound_Type;
        public AudioClip[] clips;
        public bool One_At_A_Time;
        /// <summary>
        /// Volume and pitch start at 1, the AudioSource neutral values, until changed in the
        /// inspector.
        /// </summary>
        public float volume = 1f;
        public float pitch = 1f;
        public bool IsLoop;
    }

    public enum PLAYER_SOUND_TYPE
    {
        None
    }

    [System.Serializable]
    public class PLAYER_SOUND
    {
        public PLAYER_SOUND_TYPE playerSoundType;
        public AudioClip[] clips;
        public float volume = 1f;
        public float pitch = 1f;
        public bool IsLoop;
    }

    /// <summary>
    /// The sounds the UI asks for by name.
    /// </summary>
    public enum UI_SOUND_TYPE
    {
        None,
        Popup,
        ButtonClick,
        NewCarUnlocked
    }

    [System.Serializable]
    public class UI_SOUND
    {
        public UI_SOUND_TYPE uiSoundType;
        public AudioClip[] clips;
        public float volume = 1f;
        public float pitch = 1f;
        public bool IsLoop;
    }
}
