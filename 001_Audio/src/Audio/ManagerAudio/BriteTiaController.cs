/*
 * Fans each play, stop and pause request out to every AudioPlayer in the AudioPlayers array, and
 * sets each player's AudioSource volume from soundEnabled and mainVolume. The exclusive play
 * method instead hands the clip to the first idle player only. In the code shown, changes to
 * soundEnabled or mainVolume reach the players only through RefreshVolumeConfiguration, so call it
 * after changing them.
 */
using UnityEngine;
using UnityEngine.Audio;
using BrireVio.Utils;

namespace Audio.ManagerAudio
{
    //--------------------------------------------------------------
    public class BriteTiaController : MonoBehaviour
    {
        #region Public Members
        
        /// <summary>
        /// When false, RefreshVolumeConfiguration sets every player's volume to 0 instead of
        /// mainVolume.
        /// </summary>
        public bool soundEnabled;

        // una array de Audio players independientes
        public AudioPlayer[] AudioPlayers;

        // Main volume for all players.
        public float mainVolume;

        // The source the controller plays on (the template the pooled sources copy).
        public AudioSource audioSource;

        // Stops the template source before each new sound.
        public bool interruptOtherSoundOnPlay;

        public AudioSourcePool audioSourcePool;

        // The pooled source taken for the sound being played.
        protected AudioSource audioSourceInstantiate;

        /// <summary>
        /// Passes the same clip to each player in array order; an empty array plays nothing.
        /// </summary>
        public void PlayAudioClip(AudioClip clip)
        {
            foreach (AudioPlayer player in AudioPlayers)
            {
                player.PlaySound(clip);
            }
        }

        public void PlayAudioClip(AudioClip clip, Vector3 position)
        {
            foreach (AudioPlayer player in AudioPlayers)
            {
                player.PlaySound(clip, position);
            }
        }

        /// <summary>
        /// Gives the clip to the first player in array order whose AudioSource is not playing, then
        /// returns. If every player is busy, the clip is dropped. For example, with players 0 and 1
        /// busy and player 2 idle, only player 2 plays. Each player needs an AudioSource on its
        /// GameObject for the isPlaying check.
        /// </summary>
        public void PlayAudioClip_Exclusive(AudioClip clip, Vector3 position)
        {
            for (int i=0;i<AudioPlayers.Length;i++)
            {
                AudioPlayer player = AudioPlayers[i];
                if(player.GetComponent<AudioSource>().isPlaying == false)
                {
                    player.PlaySound(clip, position);
                    return;
                }
            }
        }

        /// <summary>
        /// With mainVolume 0.8, each AudioSource gets 0.8 while sound is enabled and 0 while it is
        /// disabled.
        /// </summary>
        public void RefreshVolumeConfiguration()
        {
            foreach (AudioPlayer player in AudioPlayers)
            {
                player.GetComponent<AudioSource>().volume = soundEnabled ? mainVolume : 0f;
            }
        }

        public void StopAllTracks()
        {
            foreach (AudioPlayer player in AudioPlayers)
            {
                player.Stop();
            }
        }
        
        /// <summary>
        /// Forwards the flag unchanged to each player; it defaults to true when omitted.
        /// </summary>
        public void PauseAllTracks(bool pause = true)
        {
            foreach (AudioPlayer player in AudioPlayers)
            {
                player.Pause(pause);
            }
        }

        #endregion
    }
}
