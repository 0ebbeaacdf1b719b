/*
 * Plays the chosen gameplay sound type at this object's current position through
 * BriteTiaProxy.Instance.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002D3")]
	public class GameplayFX_AudioEvent : MonoBehaviour
	{
		[Token(Token = "0x60013CD")]
		[Address(RVA = "0x921070", Offset = "0x921070", VA = "0x921070")]
		public void ReproduceGameplayFXSoundEffect()
		{
			// The position is read at call time, so a moving object sounds where it is now.
			BriteTiaProxy.Instance.managerAudioInstance.gameplayFX_AudioControllerManager.PlayGameplayFXSoundEffect(this.gameplayFXSoundType, base.transform.position);
		}

		[Token(Token = "0x400109F")]
		[FieldOffset(Offset = "0x18")]
		public GAMEPLAY_FX_SOUND_TYPE gameplayFXSoundType;
	}
}
