/*
 * Forwards music play, pause and stop requests to the music controller through
 * BriteTiaProxy.Instance; PlayMusic requests the zone in the music field.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Token(Token = "0x20002DA")]
	public class Music_AudioEvent : MonoBehaviour
	{
		[Token(Token = "0x60013F5")]
		[Address(RVA = "0x921F48", Offset = "0x921F48", VA = "0x921F48")]
		public void PlayMusic()
		{
			// Nothing changes if this zone is already the current one, so repeated triggers do not
			// restart the music.
			BriteTiaProxy.Instance.managerAudioInstance.music_AudioControllerManager.PlayMusic(this.music);
		}

		[Token(Token = "0x60013F6")]
		[Address(RVA = "0x921FF0", Offset = "0x921FF0", VA = "0x921FF0")]
		public void PauseUnpauseMusic(bool pause)
		{
			// True pauses and false unpauses, the same as the two parameterless methods below.
			BriteTiaProxy.Instance.managerAudioInstance.music_AudioControllerManager.PauseMusic(pause);
		}

		[Token(Token = "0x60013F7")]
		[Address(RVA = "0x922098", Offset = "0x922098", VA = "0x922098")]
		public void PauseMusic()
		{
			BriteTiaProxy.Instance.managerAudioInstance.music_AudioControllerManager.PauseMusic(true);
		}

		[Token(Token = "0x60013F8")]
		[Address(RVA = "0x922140", Offset = "0x922140", VA = "0x922140")]
		public void UnPauseMusic()
		{
			BriteTiaProxy.Instance.managerAudioInstance.music_AudioControllerManager.PauseMusic(false);
		}

		[Token(Token = "0x60013F9")]
		[Address(RVA = "0x9221E4", Offset = "0x9221E4", VA = "0x9221E4")]
		public void StopMusic()
		{
			// Sets the controller's zone back to none, so a later PlayMusic with any zone starts
			// again.
			BriteTiaProxy.Instance.managerAudioInstance.music_AudioControllerManager.StopMusic();
		}

		/// <summary>
		/// Zone that PlayMusic requests.
		/// </summary>
		[Token(Token = "0x40010C9")]
		[FieldOffset(Offset = "0x18")]
		public MUSIC_ZONE music;
	}
}
