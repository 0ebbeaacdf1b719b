/*
 * Holds the audio controllers and the master mixer, and turns volume settings into mixer
 * parameters. Each channel has a setter: UI effects, gameplay effects, ambient, music and car
 * effects. The setter clamps the level into the range minVol_DB to maxVol_DB, stores it in
 * volumeConfiguration and writes it to the mixer under that channel's parameter name. Mute and
 * unmute wrappers call these setters with minVol_DB or realVolume_DB. realVolume_DB is one value
 * shared by all channels, set by whichever mute-aware setter last ran unmuted. SetAudioVolume sets
 * the bounds before any setter runs, because every clamp reads them.
 */
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.Audio;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002D5")]
	public class ManagerAudio : MonoBehaviour
	{
		[Token(Token = "0x60013CF")]
		[Address(RVA = "0x92117C", Offset = "0x92117C", VA = "0x92117C")]
		public void Initialize()
		{
			// The mixer is handed to the configuration before its levels are applied to it.
			this.volumeConfiguration.SetAudioMixer(this.masterAudioMixer);
			this.SetAudioVolume(this.volumeConfiguration);
		}

		[Token(Token = "0x60013D0")]
		[Address(RVA = "0x92033C", Offset = "0x92033C", VA = "0x92033C")]
		public void MuteAll()
		{
			this.MuteUIFx();
			this.MuteMusic();
			this.MuteGameplayFx();
			this.MuteAmbientFx();
			this.MuteCarFx();
		}

		[Token(Token = "0x60013D1")]
		[Address(RVA = "0x9204E4", Offset = "0x9204E4", VA = "0x9204E4")]
		public void MuteFx()
		{
			// Same as MuteAll but music keeps its level.
			this.MuteUIFx();
			this.MuteGameplayFx();
			this.MuteAmbientFx();
			this.MuteCarFx();
		}

		[Token(Token = "0x60013D2")]
		[Address(RVA = "0x92041C", Offset = "0x92041C", VA = "0x92041C")]
		public void MuteAllGameplayFx()
		{
			this.MuteGameplayFx();
			this.MuteAmbientFx();
		}

		[Token(Token = "0x60013D3")]
		[Address(RVA = "0x921274", Offset = "0x921274", VA = "0x921274")]
		public void MuteGameplayAndCarFx()
		{
			this.MuteGameplayFx();
			this.MuteCarFx();
		}

		[Token(Token = "0x60013D4")]
		[Address(RVA = "0x9211BC", Offset = "0x9211BC", VA = "0x9211BC")]
		public void MuteMusic()
		{
			this.SetMusicVolume(this.minVol_DB);
		}

		[Token(Token = "0x60013D5")]
		[Address(RVA = "0x921238", Offset = "0x921238", VA = "0x921238")]
		public void MuteCarFx()
		{
			// The 0 passed does not matter: with the mute flag true, the setter replaces it with
			// the configuration's min level.
			this.SetCarFxVolume(0f, true);
		}

		[Token(Token = "0x60013D6")]
		[Address(RVA = "0x921180", Offset = "0x921180", VA = "0x921180")]
		public void MuteUIFx()
		{
			this.SetFx_UIVolume(this.minVol_DB, true);
		}

		[Token(Token = "0x60013D7")]
		[Address(RVA = "0x9211FC", Offset = "0x9211FC", VA = "0x9211FC")]
		public void MuteGameplayFx()
		{
			this.SetFx_FXGameplayVolume(this.minVol_DB, true);
		}

		[Token(Token = "0x60013D8")]
		[Address(RVA = "0x9211C4", Offset = "0x9211C4", VA = "0x9211C4")]
		public void MuteAmbientFx()
		{
			// The ambient setter has no mute flag, so muting just sends minVol_DB through the
			// clamp.
			this.SetFx_FXAmbientVolume(this.minVol_DB);
		}

		[Token(Token = "0x60013D9")]
		[Address(RVA = "0x921810", Offset = "0x921810", VA = "0x921810")]
		public void UnMuteGameplayAndCarFx()
		{
			this.SetFx_FXGameplayVolume(this.realVolume_DB, false);
			this.SetCarFxVolume(this.realVolume_DB, false);
		}

		[Token(Token = "0x60013DA")]
		[Address(RVA = "0x920480", Offset = "0x920480", VA = "0x920480")]
		public void UnMuteAllGameplayFx()
		{
			this.UnMuteGameplayFx();
			this.UnMuteAmbientFx();
		}

		[Token(Token = "0x60013DB")]
		[Address(RVA = "0x920608", Offset = "0x920608", VA = "0x920608")]
		public void UnMuteFx()
		{
			this.UnMuteUIFx();
			this.UnMuteGameplayFx();
			this.UnMuteAmbientFx();
		}

		[Token(Token = "0x60013DC")]
		[Address(RVA = "0x9203A8", Offset = "0x9203A8", VA = "0x9203A8")]
		public void UnMuteAll()
		{
			this.UnMuteUIFx();
			this.UnMuteMusic();
			this.UnMuteGameplayFx();
			this.UnMuteAmbientFx();
			this.UnMuteCarFx();
		}

		[Token(Token = "0x60013DD")]
		[Address(RVA = "0x920668", Offset = "0x920668", VA = "0x920668")]
		public void UnMuteUIFx()
		{
			// realVolume_DB is shared, so a channel comes back at the last unmuted level of any
			// channel. For example, if UI was set to -10 and car effects later to -5, UI is
			// restored at -5.
			this.SetFx_UIVolume(this.realVolume_DB, false);
		}

		[Token(Token = "0x60013DE")]
		[Address(RVA = "0x921920", Offset = "0x921920", VA = "0x921920")]
		public void UnMuteMusic()
		{
			// Music setters never update realVolume_DB, but music is restored to it all the same.
			this.SetMusicVolume(this.realVolume_DB);
		}

		[Token(Token = "0x60013DF")]
		[Address(RVA = "0x9218D4", Offset = "0x9218D4", VA = "0x9218D4")]
		public void UnMuteAmbientFx()
		{
			this.SetFx_FXAmbientVolume(this.realVolume_DB);
		}

		[Token(Token = "0x60013E0")]
		[Address(RVA = "0x921834", Offset = "0x921834", VA = "0x921834")]
		public void UnMuteGameplayFx()
		{
			this.SetFx_FXGameplayVolume(this.realVolume_DB, false);
		}

		[Token(Token = "0x60013E1")]
		[Address(RVA = "0x921884", Offset = "0x921884", VA = "0x921884")]
		public void UnMuteCarFx()
		{
			this.SetCarFxVolume(this.realVolume_DB, false);
		}

		[Token(Token = "0x60013E2")]
		[Address(RVA = "0x921954", Offset = "0x921954", VA = "0x921954")]
		public void SetFxVolume(float _volume, bool mute)
		{
			// The mute flag reaches only the UI and gameplay setters; ambient always takes the
			// given level.
			this.SetFx_UIVolume(_volume, mute);
			this.SetFx_FXGameplayVolume(_volume, mute);
			this.SetFx_FXAmbientVolume(_volume);
		}

		[Token(Token = "0x60013E3")]
		[Address(RVA = "0x9214D4", Offset = "0x9214D4", VA = "0x9214D4")]
		private void SetFx_UIVolume(float _volume, bool mute)
		{
			// Clamp example with bounds -80 to 0: an input of 5 stores 0, -90 stores -80 via the
			// next line, and -20 stays -20.
			this.volumeConfiguration.ui = ((_volume >= this.maxVol_DB) ? this.maxVol_DB : _volume);
			this.volumeConfiguration.ui = ((_volume < this.minVol_DB) ? this.minVol_DB : this.volumeConfiguration.ui);
			if (mute)
			{
				// When muting, realVolume_DB is left alone, so a later unmute can return to the
				// level used before.
				this.volumeConfiguration.ui = this.volumeConfiguration.min;
			}
			else
			{
				// The raw input is recorded unclamped; it is clamped again when an unmute passes
				// it back in.
				this.realVolume_DB = _volume;
			}
			this.masterAudioMixer.SetFloat(this.volumeConfiguration.id_parameter_fx_ui, this.volumeConfiguration.ui);
			if (this.ui_AudioControllerManager.SourceFX.isPlaying)
			{
				// Each call while the UI source is playing scales its own volume by 0.7, so two
				// calls leave 0.49 of the level.
				this.ui_AudioControllerManager.SourceFX.volume *= 0.7f;
			}
		}

		[Token(Token = "0x60013E4")]
		[Address(RVA = "0x921704", Offset = "0x921704", VA = "0x921704")]
		private void SetFx_FXAmbientVolume(float _volume)
		{
			this.volumeConfiguration.fx_ambient = ((_volume >= this.maxVol_DB) ? this.maxVol_DB : _volume);
			this.volumeConfiguration.fx_ambient = ((_volume < this.minVol_DB) ? this.minVol_DB : this.volumeConfiguration.fx_ambient);
			this.masterAudioMixer.SetFloat(this.volumeConfiguration.id_parameter_fx_ambient, this.volumeConfiguration.fx_ambient);
			if (this.ambient_AudioControllerManager.audioSource.isPlaying)
			{
				// While the ambient coroutine fades (fadeTime above 0), it rewrites this source's
				// volume every frame, so this scaling lasts only until the next frame.
				this.ambient_AudioControllerManager.audioSource.volume *= 0.7f;
			}
		}

		[Token(Token = "0x60013E5")]
		[Address(RVA = "0x9215EC", Offset = "0x9215EC", VA = "0x9215EC")]
		private void SetFx_FXGameplayVolume(float _volume, bool mute)
		{
			this.volumeConfiguration.fx_gameplay = ((_volume >= this.maxVol_DB) ? this.maxVol_DB : _volume);
			this.volumeConfiguration.fx_gameplay = ((_volume < this.minVol_DB) ? this.minVol_DB : this.volumeConfiguration.fx_gameplay);
			if (mute)
			{
				this.volumeConfiguration.fx_gameplay = this.volumeConfiguration.min;
			}
			else
			{
				this.realVolume_DB = _volume;
			}
			// Unlike the UI and ambient setters, this one touches only the mixer, not any source.
			this.masterAudioMixer.SetFloat(this.volumeConfiguration.id_parameter_fx_gameplay, this.volumeConfiguration.fx_gameplay);
		}

		[Token(Token = "0x60013E6")]
		[Address(RVA = "0x921298", Offset = "0x921298", VA = "0x921298")]
		public void SetMusicVolume(float _volume)
		{
			// Music has no mute flag and does not update realVolume_DB.
			this.volumeConfiguration.bgm = ((_volume >= this.maxVol_DB) ? this.maxVol_DB : _volume);
			this.volumeConfiguration.bgm = ((_volume < this.minVol_DB) ? this.minVol_DB : this.volumeConfiguration.bgm);
			this.masterAudioMixer.SetFloat(this.volumeConfiguration.id_parameter_music, this.volumeConfiguration.bgm);
		}

		[Token(Token = "0x60013E7")]
		[Address(RVA = "0x9213BC", Offset = "0x9213BC", VA = "0x9213BC")]
		public void SetCarFxVolume(float _volume, bool mute)
		{
			this.volumeConfiguration.car_fx = ((_volume >= this.maxVol_DB) ? this.maxVol_DB : _volume);
			this.volumeConfiguration.car_fx = ((_volume < this.minVol_DB) ? this.minVol_DB : this.volumeConfiguration.car_fx);
			if (mute)
			{
				this.volumeConfiguration.car_fx = this.volumeConfiguration.min;
			}
			else
			{
				this.realVolume_DB = _volume;
			}
			this.masterAudioMixer.SetFloat(this.volumeConfiguration.id_parameter_car_fx, this.volumeConfiguration.car_fx);
			if (mute)
			{
				// Logs the stored car level each time it is muted.
				print("CarFx mute " + this.volumeConfiguration.car_fx);
			}
		}

		[Token(Token = "0x60013E8")]
		[Address(RVA = "0x91FDA4", Offset = "0x91FDA4", VA = "0x91FDA4")]
		public void RefreshMusicVolume()
		{
			// The stored level passes through the clamp again, so a change of bounds since it was
			// stored takes effect here.
			this.SetMusicVolume(this.volumeConfiguration.bgm);
		}

		[Token(Token = "0x60013E9")]
		[Address(RVA = "0x91FD10", Offset = "0x91FD10", VA = "0x91FD10")]
		public void SetAudioVolume(VolumeConfiguration volumeConfig)
		{
			// A null configuration changes nothing, not even the bounds.
			if (volumeConfig != null)
			{
				this.minVol_DB = volumeConfig.min;
				this.maxVol_DB = volumeConfig.max;
				// The config's input fields (fx_ui, music, sound) are read here; the setters write
				// the stored fields (ui, bgm, car_fx). A false flag mutes that channel.
				this.SetFx_UIVolume(volumeConfig.fx_ui, !volumeConfig.fx_ui_value);
				this.SetFx_FXGameplayVolume(volumeConfig.fx_gameplay, !volumeConfig.fx_gameplay_value);
				this.SetFx_FXAmbientVolume(volumeConfig.fx_ambient);
				this.SetMusicVolume(volumeConfig.music);
				this.SetCarFxVolume(volumeConfig.sound, !volumeConfig.sound_value);
				// UnMuteAll sends realVolume_DB to every channel, and the lines below re-mute the
				// disabled ones. After this, every enabled channel sits at that one shared level.
				// For example, with fx_ui -10, fx_gameplay -20 and sound -5 all enabled,
				// realVolume_DB ends at -5, and UI, gameplay, car, music and ambient all end at
				// -5.
				this.UnMuteAll();
				if (!volumeConfig.fx_ui_value)
				{
					this.MuteUIFx();
				}
				if (!volumeConfig.fx_gameplay_value)
				{
					this.MuteGameplayFx();
				}
				// Music is muted only here, since its setter takes no mute flag.
				if (!volumeConfig.music_value)
				{
					this.MuteMusic();
				}
				if (!volumeConfig.sound_value)
				{
					this.MuteCarFx();
				}
			}
		}

		[Token(Token = "0x40010A7")]
		[FieldOffset(Offset = "0x18")]
		public UI_AudioController ui_AudioControllerManager;

		[Token(Token = "0x40010A8")]
		[FieldOffset(Offset = "0x20")]
		public Music_AudioController music_AudioControllerManager;

		[Token(Token = "0x40010A9")]
		[FieldOffset(Offset = "0x28")]
		public GameplayFX_AudioController gameplayFX_AudioControllerManager;

		[Token(Token = "0x40010AA")]
		[FieldOffset(Offset = "0x30")]
		public Ambient_AudioController ambient_AudioControllerManager;

		[Token(Token = "0x40010AB")]
		[FieldOffset(Offset = "0x38")]
		public PlayerFX_AudioController playerFX_AudioControllerManager;

		[Token(Token = "0x40010AC")]
		[FieldOffset(Offset = "0x40")]
		public AudioMixer masterAudioMixer;

		/// <summary>
		/// Clamp bounds, copied from the configuration by SetAudioVolume.
		/// </summary>
		[Token(Token = "0x40010AD")]
		[FieldOffset(Offset = "0x48")]
		public float minVol_DB;

		[Token(Token = "0x40010AE")]
		[FieldOffset(Offset = "0x4C")]
		public float maxVol_DB;

		[Token(Token = "0x40010AF")]
		[FieldOffset(Offset = "0x50")]
		private float muteVolume;

		/// <summary>
		/// Last level passed unmuted to the UI, gameplay or car setter; every unmute restores to
		/// this value.
		/// </summary>
		[Token(Token = "0x40010B0")]
		[FieldOffset(Offset = "0x54")]
		private float realVolume_DB;

		/// <summary>
		/// Current level of each channel, plus the mixer parameter names and the min level used
		/// when muting.
		/// </summary>
		[Token(Token = "0x40010B1")]
		[FieldOffset(Offset = "0x58")]
		public VolumeConfiguration volumeConfiguration;
	}
}
