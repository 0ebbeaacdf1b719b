using UnityEngine;

namespace Audio.ManagerAudio
{
	// Token: 0x020002E0 RID: 736
	public class UI_AudioController : BriteTiaController
	{
		// Token: 0x06001400 RID: 5120 RVA: 0x0092246C File Offset: 0x0092246C
		public void PlayUISoundEffect(UI_SOUND_TYPE UISound)
		{
			foreach (UI_SOUND sound in this.soundsArray)
			{
				if (UISound == sound.uiSoundType)
				{
					this.SourceFX.clip = sound.clips[UnityEngine.Random.Range(0, sound.clips.Length)];
					this.SourceFX.volume = sound.volume;
					this.SourceFX.pitch = sound.pitch;
					this.SourceFX.loop = sound.IsLoop;
					this.SourceFX.Play();
				}
			}
		}

		// Token: 0x040010D6 RID: 4310
		public UI_SOUND[] soundsArray;

		public AudioSource SourceFX;

		public AudioSource SourceMusic;
	}
}
