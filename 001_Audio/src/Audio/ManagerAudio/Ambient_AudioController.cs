/*
 * Loops ambient sound for one zone at a time on a single audio source. A coroutine keeps picking
 * random clips from that zone's list. PlayAmbient starts the coroutine only when the zone changes,
 * after stopping any running one and resetting the source. StopAmbient and OnDisable stop it and
 * set the zone back to none, so the same zone can start again later. PauseAmbient and the
 * coroutine share the paused flag, which freezes the coroutine's clock.
 */
using System.Collections;
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002CD")]
	public partial class Ambient_AudioController : BriteTiaController
	{
		/// <summary>
		/// The coroutine handle is never set back to null, so once any zone has played, this branch
		/// runs on every disable.
		/// </summary>
		[Token(Token = "0x60013BC")]
		[Address(RVA = "0x920730", Offset = "0x920730", VA = "0x920730")]
		public new void OnDisable()
		{
			if (this.ambientLoop != null)
			{
				base.StopCoroutine(this.ambientLoop);
				this.ResetAmbientPlayer();
				this.currentAmbientZone = AMBIENT_ZONE.none;
			}
		}

		[Token(Token = "0x60013BD")]
		[Address(RVA = "0x920110", Offset = "0x920110", VA = "0x920110")]
		public void PlayAmbient(AMBIENT_ZONE ambientZone)
		{
			// A repeat request for the current zone is ignored, even if that zone found no clips
			// and its coroutine has already ended.
			if (this.currentAmbientZone == ambientZone)
			{
				return;
			}
			// The zone is stored before the coroutine starts because PlayAmbientThread reads it to
			// find its clips.
			this.currentAmbientZone = ambientZone;
			if (this.ambientLoop != null)
			{
				base.StopCoroutine(this.ambientLoop);
				this.ResetAmbientPlayer();
			}
			this.ambientLoop = base.StartCoroutine(this.PlayAmbientThread());
		}

		[Token(Token = "0x60013BE")]
		[Address(RVA = "0x9202B4", Offset = "0x9202B4", VA = "0x9202B4")]
		public void StopAmbient()
		{
			if (this.ambientLoop != null)
			{
				base.StopCoroutine(this.ambientLoop);
				this.ResetAmbientPlayer();
				this.currentAmbientZone = AMBIENT_ZONE.none;
			}
		}

		[Token(Token = "0x60013BF")]
		[Address(RVA = "0x92076C", Offset = "0x92076C", VA = "0x92076C")]
		private void ResetAmbientPlayer()
		{
			this.selectedClip = null;
			this.paused = false;
			while (this.audioSource.isPlaying)
			{
				this.audioSource.Stop();
			}
		}

		[Token(Token = "0x60013C0")]
		[Address(RVA = "0x920304", Offset = "0x920304", VA = "0x920304")]
		public void PauseAmbient(bool pause = true)
		{
			// Only a playing source can be paused, and the paused flag holds the loop. A paused
			// source no longer counts as playing, so unpausing goes by the flag.
			if (this.audioSource.isPlaying)
			{
				if (pause)
				{
					this.audioSource.Pause();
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
				this.paused = false;
			}
		}

		/// <summary>
		/// Plays random clips of the current zone one after another on the one source, each fading
		/// in over its first fadeTime seconds and out over its last. The waits use the unscaled
		/// clock and hold while paused.
		/// </summary>
		private IEnumerator PlayAmbientThread()
		{
			AudioClip[] clips = null;
			// The first entry whose zone matches wins; later entries for the same zone are never
			// read.
			foreach (Ambient_Data zoneData in this.ambientZoneArray)
			{
				if (zoneData.ambient_Zone == this.currentAmbientZone)
				{
					clips = zoneData.clips;
					break;
				}
			}
			// A zone with no entry, or with an empty clip list, ends the coroutine at once and
			// stays silent.
			if (clips == null || clips.Length == 0)
			{
				yield break;
			}
			for (;;)
			{
				// Random.Range with int bounds excludes the upper one, so the index runs from 0 to
				// Length-1, and the same clip can come twice in a row.
				this.selectedClip = clips[UnityEngine.Random.Range(0, clips.Length)];
				this.audioSource.clip = this.selectedClip;
				this.audioSource.volume = (this.fadeTime > 0f) ? 0f : 1f;
				this.audioSource.Play();
				this.timeToWait = this.selectedClip.length;
				this.timeLeft = this.timeToWait;
				do
				{
					yield return null;
					this.timeStep = (this.paused ? 0f : Time.unscaledDeltaTime);
					this.timeLeft -= this.timeStep;
					if (this.fadeTime > 0f)
					{
						// Volume is the shorter of time played and time left, divided by fadeTime.
						// For a 10 s clip with fadeTime 2: 1 s in gives 0.5, mid-clip 5/2 clamps
						// to 1, and 1 s before the end gives 0.5. A clip shorter than twice
						// fadeTime never reaches full volume.
						this.audioSource.volume = Mathf.Clamp01(Mathf.Min(this.timeToWait - this.timeLeft, this.timeLeft) / this.fadeTime);
					}
				}
				while (this.timeLeft > 0f);
			}
		}

		[Token(Token = "0x4001089")]
		[FieldOffset(Offset = "0x30")]
		public Ambient_Data[] ambientZoneArray;

		/// <summary>
		/// Fade length in seconds at each end of a clip; zero or less plays at full volume with no
		/// fade.
		/// </summary>
		[Token(Token = "0x400108A")]
		[FieldOffset(Offset = "0x38")]
		public float fadeTime;

		[Token(Token = "0x400108B")]
		[FieldOffset(Offset = "0x3C")]
		private AMBIENT_ZONE currentAmbientZone;

		[Token(Token = "0x400108C")]
		[FieldOffset(Offset = "0x40")]
		private Coroutine ambientLoop;

		[Token(Token = "0x400108D")]
		[FieldOffset(Offset = "0x48")]
		private bool paused;

		[Token(Token = "0x400108E")]
		[FieldOffset(Offset = "0x4C")]
		private float timeToWait;

		[Token(Token = "0x400108F")]
		[FieldOffset(Offset = "0x50")]
		private float timeLeft;

		[Token(Token = "0x4001090")]
		[FieldOffset(Offset = "0x54")]
		private float timeStep;

		[Token(Token = "0x4001091")]
		[FieldOffset(Offset = "0x58")]
		private AudioClip selectedClip;
	}
}
