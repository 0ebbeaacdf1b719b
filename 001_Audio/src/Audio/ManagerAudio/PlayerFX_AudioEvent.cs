using Audio.ManagerAudio;
using UnityEngine;

namespace Audio.ManagerAudio
{
	// Token: 0x020002DE RID: 734
	public class PlayerFX_AudioEvent : MonoBehaviour
	{
		// Token: 0x060013FE RID: 5118 RVA: 0x009223BC File Offset: 0x009223BC
		public void ReproducePlayerFXSoundEffect()
		{
			BriteTiaProxy.Instance.managerAudioInstance.playerFX_AudioControllerManager.PlayPlayerSoundEffect(this.gameplayFXSoundType);
		}

		// Token: 0x040010CF RID: 4303
		public PLAYER_SOUND_TYPE gameplayFXSoundType;
	}
}
