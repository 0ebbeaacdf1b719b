using System;
using UnityEngine.Audio;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// The chosen levels and switches of each channel, the range they are clamped to, the mixer
	/// parameters they are written to and the levels last applied there (all in dB, except ads).
	/// </summary>
	[Serializable]
	public class VolumeConfiguration
	{
		public void SetAudioMixer(AudioMixer audioMixer)
		{
			this.audioMixer = audioMixer;
		}

		public float min;

		public float max;

		public float fx_ui;

		public bool fx_ui_value;

		public bool fx_gameplay_value;

		public float music;

		public bool music_value;

		public float sound;

		public bool sound_value;

		/// <summary>
		/// Source volume (0 to 1) of the UI sources while an ad shows.
		/// </summary>
		public float ads;

		public float ui;

		public float fx_gameplay;

		public float fx_ambient;

		public float bgm;

		public float car_fx;

		public string id_parameter_fx_ui;

		public string id_parameter_fx_gameplay;

		public string id_parameter_fx_ambient;

		public string id_parameter_music;

		public string id_parameter_car_fx;

		[NonSerialized]
		private AudioMixer audioMixer;
	}
}
