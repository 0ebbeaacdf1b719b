using Audio.ManagerAudio;
using UnityEngine;

namespace Audio.ManagerAudio
{
	// Token: 0x020002E2 RID: 738
	public class UI_AudioEvent : MonoBehaviour
	{
		// Token: 0x06001403 RID: 5123 RVA: 0x0092258C File Offset: 0x0092258C
		public void ReproduceUISoundEffect()
		{
			BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(this.uiSoundType);
		}

		// Token: 0x06001404 RID: 5124 RVA: 0x00922634 File Offset: 0x00922634
		public void StopAllUISoundEffects()
		{
			BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.SourceFX.Stop();
		}

		// Token: 0x040010D9 RID: 4313
		public UI_SOUND_TYPE uiSoundType;
	}
}
