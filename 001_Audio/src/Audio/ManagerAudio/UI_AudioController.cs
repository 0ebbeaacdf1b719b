using UnityEngine;

namespace Audio.ManagerAudio
{
	// Token: 0x020002E0 RID: 736
	public class UI_AudioController : BriteTiaController
	{
		// Token: 0x06001400 RID: 5120 RVA: 0x0092246C File Offset: 0x0092246C
		public void PlayUISoundEffect(UI_SOUND_TYPE UISound)
		{
			foreach (UI_SOUND ui_SOUND in this.soundsArray)
			{
				if (UISound == ui_SOUND.uiSoundType)
				{
					this.SourceFX.clip = ui_SOUND.clips[UnityEngine.Random.Range(0, ui_SOUND.clips.Length)];
					this.SourceFX.volume = ui_SOUND.volume;
					this.SourceFX.pitch = ui_SOUND.pitch;
					this.SourceFX.loop = ui_SOUND.IsLoop;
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
