/*
 * Plays background music by zone, crossfading between two audio sources. PlayMusic and
 * PlayMusicIfNotPlaying start a coroutine that keeps picking random clips from the zone. StopMusic
 * and OnDisable stop the coroutine and set the zone to none. For each clip the coroutine swaps
 * what audioSource and audioSourceFadeOut point to, so neither field names a fixed component over
 * time. PauseMusic and the coroutine share the paused flag, which freezes the coroutine's clock.
 */
using System.Collections;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.Audio;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002D8")]
	public partial class Music_AudioController : BriteTiaController
	{
		[Token(Token = "0x60013EC")]
		[Address(RVA = "0x9219BC", Offset = "0x9219BC", VA = "0x9219BC")]
		public new void OnDisable()
		{
			// The coroutine handle is never set back to null, so once music has played, this
			// branch runs on every disable.
			if (this.musicLoop != null)
			{
				base.StopCoroutine(this.musicLoop);
				this.ResetMusicPlayer();
				this.currentMusicZone = MUSIC_ZONE.none;
			}
		}

		[Token(Token = "0x60013ED")]
		[Address(RVA = "0x91FF14", Offset = "0x91FF14", VA = "0x91FF14")]
		public void PlayMusic(MUSIC_ZONE musicZone)
		{
			if (this.currentMusicZone == musicZone)
			{
				return;
			}
			this.currentMusicZone = musicZone;
			if (this.musicLoop != null)
			{
				base.StopCoroutine(this.musicLoop);
			}
			// Both sources are stopped even when no loop has run yet, so a new zone never starts
			// over an old crossfade.
			this.ResetMusicPlayer();
			this.musicLoop = base.StartCoroutine(this.PlayMusicThread());
		}

		[Token(Token = "0x60013EE")]
		[Address(RVA = "0x921A34", Offset = "0x921A34", VA = "0x921A34")]
		public void PlayMusicIfNotPlaying(MUSIC_ZONE musicZone = MUSIC_ZONE.none)
		{
			if (this.currentMusicZone == musicZone)
			{
				return;
			}
			// Unlike PlayMusic, a request for none is ignored instead of being stored and given a
			// coroutine that looks up none in musicZoneArray.
			if (musicZone == MUSIC_ZONE.none)
			{
				return;
			}
			this.currentMusicZone = musicZone;
			if (this.musicLoop != null)
			{
				base.StopCoroutine(this.musicLoop);
			}
			this.ResetMusicPlayer();
			this.musicLoop = base.StartCoroutine(this.PlayMusicThread());
		}

		[Token(Token = "0x60013EF")]
		[Address(RVA = "0x920078", Offset = "0x920078", VA = "0x920078")]
		public void StopMusic()
		{
			if (this.musicLoop != null)
			{
				base.StopCoroutine(this.musicLoop);
				this.ResetMusicPlayer();
				this.currentMusicZone = MUSIC_ZONE.none;
			}
		}

		[Token(Token = "0x60013F0")]
		[Address(RVA = "0x9219F8", Offset = "0x9219F8", VA = "0x9219F8")]
		private void ResetMusicPlayer()
		{
			this.selectedClip = null;
			this.paused = false;
			if (this.audioSource.isPlaying)
			{
				this.audioSource.Stop();
			}
			// The fade-out source may still be sounding mid-crossfade, so it is stopped as well.
			if (this.audioSourceFadeOut.isPlaying)
			{
				this.audioSourceFadeOut.Stop();
			}
		}

		[Token(Token = "0x60013F1")]
		[Address(RVA = "0x920104", Offset = "0x920104", VA = "0x920104")]
		public void PauseMusic(bool pause = true)
		{
			// Only a playing source is paused, and the paused flag holds the loop. A paused source
			// no longer counts as playing, so unpausing goes by the flag; a stopped source is left
			// alone.
			if (this.audioSource.isPlaying)
			{
				if (pause)
				{
					this.audioSource.Pause();
					// Both sources are paused because a crossfade may be under way.
					this.audioSourceFadeOut.Pause();
					this.paused = true;
				}
				else
				{
					this.audioSource.UnPause();
				}
			}
			else if (this.paused && !pause)
			{
				this.audioSource.UnPause();
				this.audioSourceFadeOut.UnPause();
				this.paused = false;
			}
		}

		/// <summary>
		/// Plays random clips of the current zone one after another. Each new clip starts on the
		/// free source fadeTime before the current one ends, fading in while the other fades out.
		/// Audio runs in real time, so the waits use the unscaled clock and hold while paused.
		/// </summary>
		private IEnumerator PlayMusicThread()
		{
			AudioClip[] clips = null;
			// The first entry whose zone matches wins.
			foreach (Music_Data zoneData in this.musicZoneArray)
			{
				if (zoneData.music_Zone == this.currentMusicZone)
				{
					clips = zoneData.clips;
					break;
				}
			}
			// A zone with no entry or no clips stays silent, and later requests for it are ignored
			// until the zone changes.
			if (clips == null || clips.Length == 0)
			{
				yield break;
			}
			for (;;)
			{
				this.selectedClip = clips[UnityEngine.Random.Range(0, clips.Length)];
				// The sources swap roles: audioSource always holds the clip that plays on.
				this.currentSource = this.audioSourceFadeOut;
				this.audioSourceFadeOut = this.audioSource;
				this.audioSource = this.currentSource;
				this.audioSource.clip = this.selectedClip;
				this.audioSource.volume = (this.fadeTime > 0f) ? 0f : 1f;
				this.audioSource.Play();
				this.timeStepPlaying = 0f;
				this.timeStepTransition = 0f;
				// Crossfade example with fadeTime 2: after 0.5 s the new clip is at 0.25 and the
				// old at 0.75. With fadeTime 0 or less this loop is skipped and the old source
				// stops at once. On the first clip the fade-out source was stopped by the reset,
				// so there is only a fade-in.
				while (this.timeStepTransition < this.fadeTime)
				{
					yield return null;
					this.timeStep = (this.paused ? 0f : Time.unscaledDeltaTime);
					this.timeStepTransition += this.timeStep;
					this.timeStepPlaying += this.timeStep;
					this.audioSource.volume = Mathf.Clamp01(this.timeStepTransition / this.fadeTime);
					this.audioSourceFadeOut.volume = 1f - this.audioSource.volume;
				}
				this.audioSourceFadeOut.Stop();
				// timeStepPlaying already includes the fade, so the next clip starts fadeTime
				// before this one ends. With a 30 s clip and fadeTime 2, the wait ends at 28 s,
				// and the next crossfade finishes as this clip runs out. A clip shorter than
				// fadeTime gets a negative wait and lasts one frame more.
				this.timeToWait = this.selectedClip.length - this.fadeTime;
				do
				{
					yield return null;
					this.timeStep = (this.paused ? 0f : Time.unscaledDeltaTime);
					this.timeStepPlaying += this.timeStep;
					this.timeLeft = this.timeToWait - this.timeStepPlaying;
				}
				while (this.timeLeft > 0f);
			}
		}

		[Token(Token = "0x40010BB")]
		[FieldOffset(Offset = "0x30")]
		public Music_Data[] musicZoneArray;

		/// <summary>
		/// Crossfade length in seconds.
		/// </summary>
		[Token(Token = "0x40010BC")]
		[FieldOffset(Offset = "0x38")]
		public float fadeTime;

		[Token(Token = "0x40010BD")]
		[FieldOffset(Offset = "0x3C")]
		private MUSIC_ZONE currentMusicZone;

		[Token(Token = "0x40010BE")]
		[FieldOffset(Offset = "0x40")]
		private Coroutine musicLoop;

		[Token(Token = "0x40010BF")]
		[FieldOffset(Offset = "0x48")]
		private bool paused;

		[Token(Token = "0x40010C0")]
		[FieldOffset(Offset = "0x4C")]
		private float timeToWait;

		[Token(Token = "0x40010C1")]
		[FieldOffset(Offset = "0x50")]
		private float timeLeft;

		[Token(Token = "0x40010C2")]
		[FieldOffset(Offset = "0x54")]
		private float timeStep;

		/// <summary>
		/// Seconds since the current clip started, counting the fade-in.
		/// </summary>
		[Token(Token = "0x40010C3")]
		[FieldOffset(Offset = "0x58")]
		private float timeStepPlaying;

		[Token(Token = "0x40010C4")]
		[FieldOffset(Offset = "0x5C")]
		private float timeStepTransition;

		[Token(Token = "0x40010C5")]
		[FieldOffset(Offset = "0x60")]
		private AudioClip selectedClip;

		/// <summary>
		/// Holds a source during the swap only.
		/// </summary>
		[Token(Token = "0x40010C6")]
		[FieldOffset(Offset = "0x68")]
		private AudioSource currentSource;

		/// <summary>
		/// Second source; it trades places with audioSource on every clip.
		/// </summary>
		public AudioSource audioSourceFadeOut;
	}
}
