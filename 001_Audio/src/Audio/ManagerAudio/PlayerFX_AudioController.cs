/*
 * Plays player sounds through pooled audio sources, the same way the gameplay controller does but
 * with no position. Each entry of the requested type has a random clip, volume and pitch set on
 * this controller's source. Those settings are copied to a pooled source, which is parented here
 * and played.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002DC")]
	public class PlayerFX_AudioController : BriteTiaController
	{
		[Token(Token = "0x60013FB")]
		[Address(RVA = "0x92229C", Offset = "0x92229C", VA = "0x92229C")]
		public void PlayPlayerSoundEffect(PLAYER_SOUND_TYPE PlayerSound)
		{
			if (this.soundsArray.Length == 0)
			{
				return;
			}
			// There is no break, so every entry with this type plays, each on its own pooled
			// source.
			foreach (PLAYER_SOUND sound in this.soundsArray)
			{
				if (PlayerSound == sound.playerSoundType)
				{
					// The clip is set before the optional stop; Stop does not clear it. An entry
					// needs at least one clip, or index 0 is out of range.
					this.audioSource.clip = sound.clips[UnityEngine.Random.Range(0, sound.clips.Length)];
					if (this.interruptOtherSoundOnPlay)
					{
						this.audioSource.Stop();
						this.audioSource.time = 0f;
					}
					this.audioSource.volume = sound.volume;
					this.audioSource.pitch = sound.pitch;
					this.audioSourceInstantiate = this.audioSourcePool.GetObject();
					// If the pool has nothing to give, the sound is skipped.
					if (this.audioSourceInstantiate != null)
					{
						this.audioSourceInstantiate.clip = this.audioSource.clip;
						this.audioSourceInstantiate.outputAudioMixerGroup = this.audioSource.outputAudioMixerGroup;
						this.audioSourceInstantiate.mute = this.audioSource.mute;
						this.audioSourceInstantiate.bypassEffects = this.audioSource.bypassEffects;
						this.audioSourceInstantiate.bypassListenerEffects = this.audioSource.bypassListenerEffects;
						this.audioSourceInstantiate.bypassReverbZones = this.audioSource.bypassReverbZones;
						this.audioSourceInstantiate.volume = this.audioSource.volume;
						this.audioSourceInstantiate.pitch = this.audioSource.pitch;
						this.audioSourceInstantiate.loop = sound.IsLoop;
						this.audioSourceInstantiate.time = 0f;
						// The pooled source is parented but not moved, so it keeps its world
						// position.
						this.audioSourceInstantiate.transform.parent = base.transform;
						this.audioSourceInstantiate.Play();
						this.audioSourcePool.ReturnObject(this.audioSourceInstantiate);
					}
				}
			}
		}

		[Token(Token = "0x40010CC")]
		[FieldOffset(Offset = "0x30")]
		public PLAYER_SOUND[] soundsArray;
	}
}
