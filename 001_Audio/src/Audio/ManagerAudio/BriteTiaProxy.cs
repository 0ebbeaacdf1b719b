/*
 * Scene-wide entry point that other components reach through Instance; it forwards to the
 * ManagerAudio it holds. On Start with autoRun set, it initializes the manager's mixer levels and
 * can then start a music zone. While enabled, it listens for music volume changes in the player's
 * saved data and re-sends the music level. The pause and ads methods bundle several manager calls
 * so a screen can change audio with one call and undo it with the matching Unset call.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002CB")]
	public class BriteTiaProxy : Singleton<BriteTiaProxy>
	{
		[Token(Token = "0x60013A4")]
		[Address(RVA = "0x91F71C", Offset = "0x91F71C", VA = "0x91F71C")]
		public void Start()
		{
			// With autoRun off, Start leaves the manager untouched.
			if (this.autoRun)
			{
				this.managerAudioInstance.Initialize();
				if (this.autoRun_Music)
				{
					// Music starts only after Initialize, so the mixer levels are in place before
					// the first clip plays.
					this.managerAudioInstance.music_AudioControllerManager.PlayMusic(this.start_music_theme);
				}
			}
		}

		[Token(Token = "0x60013A5")]
		[Address(RVA = "0x91F9CC", Offset = "0x91F9CC", VA = "0x91F9CC")]
		private void OnEnable()
		{
			// The music volume saved in the player's record is pushed to the mixer. The player's
			// data is absent from scenes without it and may be gone first when the game quits.
			if (ManagerPlayerData.instance != null)
			{
				ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.MusicVolumeChange += this.VolumeChanged;
			}
		}

		[Token(Token = "0x60013A6")]
		[Address(RVA = "0x91FB40", Offset = "0x91FB40", VA = "0x91FB40")]
		private void OnDisable()
		{
			if (ManagerPlayerData.instance != null)
			{
				// Mirrors OnEnable so a disabled proxy gets no more volume events; it uses the
				// same null check.
				ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.MusicVolumeChange -= this.VolumeChanged;
			}
		}

		[Token(Token = "0x60013A7")]
		[Address(RVA = "0x91F91C", Offset = "0x91F91C", VA = "0x91F91C")]
		public void Initialize(VolumeConfiguration volumeConfiguration)
		{
			// The manager's own configuration is applied first, then the given values override its
			// levels.
			this.managerAudioInstance.Initialize();
			this.managerAudioInstance.SetAudioVolume(volumeConfiguration);
		}

		[Token(Token = "0x60013A8")]
		[Address(RVA = "0x91F7F0", Offset = "0x91F7F0", VA = "0x91F7F0")]
		public void VolumeChanged(float musicVolume)
		{
			// The value passed in is not used; the manager re-sends the music level it already
			// stores, clamped to its current bounds.
			this.managerAudioInstance.RefreshMusicVolume();
		}

		[Token(Token = "0x60013A9")]
		[Address(RVA = "0x91FED8", Offset = "0x91FED8", VA = "0x91FED8")]
		public void SetVolumeValues(VolumeConfiguration volumeValues)
		{
			this.managerAudioInstance.SetAudioVolume(volumeValues);
		}

		[Token(Token = "0x60013AA")]
		[Address(RVA = "0x91FF0C", Offset = "0x91FF0C", VA = "0x91FF0C")]
		public void SetVolumeDebug()
		{
			// Applies the volume field set on this component.
			this.managerAudioInstance.SetAudioVolume(this.volume);
		}

		[Token(Token = "0x60013AB")]
		[Address(RVA = "0x91FDD8", Offset = "0x91FDD8", VA = "0x91FDD8")]
		public void PlayMusicMenu()
		{
			// Only this call is wrapped; if the manager or its music controller is missing, the
			// failure is logged instead of thrown.
			try
			{
				this.managerAudioInstance.music_AudioControllerManager.PlayMusic(MUSIC_ZONE.Menu);
			}
			catch (Exception)
			{
				// Names which link of the chain is null. With the manager present but no music
				// controller, the text reads "managerAudioInstance, music_AudioControllerManager
				// is null"; with no manager, both parts say "is null".
				string referenceChain = ((!(this.managerAudioInstance == null)) ? "managerAudioInstance" : "managerAudioInstance is null") + ", " + ((this.managerAudioInstance != null && !(this.managerAudioInstance.music_AudioControllerManager == null)) ? "music_AudioControllerManager" : "music_AudioControllerManager is null");
				CrashlyticsHelper.WriteFirebaseLog("PlayMusicMenu: " + referenceChain, null);
			}
		}

		[Token(Token = "0x60013AC")]
		[Address(RVA = "0x91FE58", Offset = "0x91FE58", VA = "0x91FE58")]
		public void PlayMusicGameplay()
		{
			// Unlike PlayMusicMenu, an exception here reaches the caller.
			this.managerAudioInstance.music_AudioControllerManager.PlayMusic(MUSIC_ZONE.Gameplay);
		}

		[Token(Token = "0x60013AD")]
		[Address(RVA = "0x920038", Offset = "0x920038", VA = "0x920038")]
		public void StopMusic()
		{
			this.managerAudioInstance.music_AudioControllerManager.StopMusic();
		}

		[Token(Token = "0x60013AE")]
		[Address(RVA = "0x920080", Offset = "0x920080", VA = "0x920080")]
		public void PauseMusic(bool pause = true)
		{
			this.managerAudioInstance.music_AudioControllerManager.PauseMusic(pause);
		}

		[Token(Token = "0x60013AF")]
		[Address(RVA = "0x91FE18", Offset = "0x91FE18", VA = "0x91FE18")]
		public void PlayAmbientMenu()
		{
			this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Menu);
		}

		[Token(Token = "0x60013B0")]
		[Address(RVA = "0x91FE98", Offset = "0x91FE98", VA = "0x91FE98")]
		public void PlayAmbientGameplay()
		{
			this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Gameplay);
		}

		[Token(Token = "0x60013B1")]
		[Address(RVA = "0x920234", Offset = "0x920234", VA = "0x920234")]
		public void PlayAmbientExample1()
		{
			this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Example1);
		}

		[Token(Token = "0x60013B2")]
		[Address(RVA = "0x920274", Offset = "0x920274", VA = "0x920274")]
		public void StopAmbient()
		{
			this.managerAudioInstance.ambient_AudioControllerManager.StopAmbient();
		}

		[Token(Token = "0x60013B3")]
		[Address(RVA = "0x9202BC", Offset = "0x9202BC", VA = "0x9202BC")]
		public void PauseAmbient(bool pause = true)
		{
			this.managerAudioInstance.ambient_AudioControllerManager.PauseAmbient(pause);
		}

		[Token(Token = "0x60013B4")]
		[Address(RVA = "0x920310", Offset = "0x920310", VA = "0x920310")]
		public void MuteAllAudio()
		{
			this.managerAudioInstance.MuteAll();
		}

		[Token(Token = "0x60013B5")]
		[Address(RVA = "0x92037C", Offset = "0x92037C", VA = "0x92037C")]
		public void UnMuteAllAudio()
		{
			this.managerAudioInstance.UnMuteAll();
		}

		[Token(Token = "0x60013B6")]
		[Address(RVA = "0x9203E4", Offset = "0x9203E4", VA = "0x9203E4")]
		public void SetAudioForPause()
		{
			// Gameplay and ambient mixer groups are muted and the ambient and music sources
			// paused; UI and car sound are left as they are.
			this.managerAudioInstance.MuteAllGameplayFx();
			this.PauseAmbient(true);
			this.PauseMusic(true);
		}

		[Token(Token = "0x60013B7")]
		[Address(RVA = "0x920448", Offset = "0x920448", VA = "0x920448")]
		public void UnSetAudioForPause()
		{
			// Unmuting restores gameplay and ambient to the manager's realVolume_DB, the last
			// unmuted level set on a mute-aware channel, which need not be their level before the
			// pause.
			this.managerAudioInstance.UnMuteAllGameplayFx();
			this.PauseAmbient(false);
			this.PauseMusic(false);
		}

		[Token(Token = "0x60013B8")]
		[Address(RVA = "0x9204AC", Offset = "0x9204AC", VA = "0x9204AC")]
		public void SetAudioForAds()
		{
			// The UI controller's two sources take the ads level from the volume field, and the
			// music level is then re-sent to the mixer.
			this.managerAudioInstance.ui_AudioControllerManager.SourceMusic.volume = this.volume.ads;
			this.managerAudioInstance.ui_AudioControllerManager.SourceFX.volume = this.volume.ads;
			this.managerAudioInstance.RefreshMusicVolume();
		}

		[Token(Token = "0x60013B9")]
		[Address(RVA = "0x920518", Offset = "0x920518", VA = "0x920518")]
		public void UnSetAudioForAds()
		{
			// Both UI sources go back to the ui level from the same volume field.
			this.managerAudioInstance.ui_AudioControllerManager.SourceMusic.volume = this.volume.ui;
			this.managerAudioInstance.ui_AudioControllerManager.SourceFX.volume = this.volume.ui;
			this.managerAudioInstance.RefreshMusicVolume();
		}

		[Token(Token = "0x60013BA")]
		[Address(RVA = "0x92063C", Offset = "0x92063C", VA = "0x92063C")]
		public void SetAudioForMenu()
		{
			// The mute flag is true, so the 0 passed is replaced by the configuration's min level.
			this.managerAudioInstance.SetCarFxVolume(0f, true);
		}

		[Token(Token = "0x400107F")]
		[FieldOffset(Offset = "0x18")]
		public ManagerAudio managerAudioInstance;

		/// <summary>
		/// When set, Start initializes the manager.
		/// </summary>
		[Token(Token = "0x4001080")]
		[FieldOffset(Offset = "0x20")]
		public bool autoRun;

		/// <summary>
		/// Read only when autoRun is also set.
		/// </summary>
		[Token(Token = "0x4001081")]
		[FieldOffset(Offset = "0x21")]
		public bool autoRun_Music;

		[Token(Token = "0x4001082")]
		[FieldOffset(Offset = "0x24")]
		public MUSIC_ZONE start_music_theme;

		/// <summary>
		/// Levels used by SetVolumeDebug and the ads methods.
		/// </summary>
		[Token(Token = "0x4001083")]
		[FieldOffset(Offset = "0x28")]
		public VolumeConfiguration volume;
	}
}
