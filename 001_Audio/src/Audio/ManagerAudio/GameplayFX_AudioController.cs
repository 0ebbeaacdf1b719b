/*
 * Plays gameplay sounds at a world position through pooled audio sources. Each entry in
 * soundsArray whose type matches is used. A random clip and the entry's volume and pitch go onto
 * this controller's own source, which then serves as a template: its settings are copied to a
 * source taken from the pool, which is placed, parented and played.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002D1")]
	public class GameplayFX_AudioController : BriteTiaController
	{
		[Token(Token = "0x60013CA")]
		[Address(RVA = "0x920EBC", Offset = "0x920EBC", VA = "0x920EBC")]
		public void PlayGameplayFXSoundEffect(GAMEPLAY_FX_SOUND_TYPE GameplayFXSound, Vector3 positionToPlay)
		{
			if (this.soundsArray.Length == 0)
			{
				return;
			}
			// There is no break, so every entry with this type plays, each on its own pooled
			// source.
			foreach (GameplayFX_SOUND sound in this.soundsArray)
			{
				if (GameplayFXSound == sound.sound_Type)
				{
					// An entry needs at least one clip; with an empty list, index 0 is out of
					// range.
					AudioClip clip = sound.clips[UnityEngine.Random.Range(0, sound.clips.Length)];
					if (this.interruptOtherSoundOnPlay)
					{
						// Only the template source is stopped and rewound; sounds already on
						// pooled sources keep playing.
						this.audioSource.Stop();
						this.audioSource.time = 0f;
					}
					this.audioSource.clip = clip;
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
						this.audioSourceInstantiate.transform.position = positionToPlay;
						this.audioSourceInstantiate.loop = sound.IsLoop;
						this.audioSourceInstantiate.time = 0f;
						// Changing the parent keeps the world position set above.
						this.audioSourceInstantiate.transform.parent = base.transform;
						this.audioSourceInstantiate.Play();
						this.audioSourcePool.ReturnObject(this.audioSourceInstantiate);
					}
				}
			}
		}

		[Token(Token = "0x400109B")]
		[FieldOffset(Offset = "0x30")]
		public GameplayFX_SOUND[] soundsArray;
	}
}
