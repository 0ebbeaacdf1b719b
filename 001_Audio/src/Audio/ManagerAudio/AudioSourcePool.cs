using System;
using System.Collections.Generic;
using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// The sources a controller plays its effects on. GetObject hands out one that is not playing
	/// (null when every source is busy); ReturnObject puts it back.
	/// </summary>
	[Serializable]
	public class AudioSourcePool
	{
		public AudioSource GetObject()
		{
			AudioSource audioSource = this.audioSources.Find((AudioSource source) => source != null && !source.isPlaying);
			if (audioSource != null)
			{
				this.audioSources.Remove(audioSource);
			}
			return audioSource;
		}

		public void ReturnObject(AudioSource audioSource)
		{
			if (!this.audioSources.Contains(audioSource))
			{
				this.audioSources.Add(audioSource);
			}
		}

		public List<AudioSource> audioSources = new List<AudioSource>();
	}
}
