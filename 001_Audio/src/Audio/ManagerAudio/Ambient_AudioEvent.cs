/*
 * Forwards ambient play, pause and stop requests to the ambient controller; PlayAmbient passes the
 * zone set in the ambient field.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Component for inspector or animation events. Every call goes through BriteTiaProxy.Instance,
	/// so the proxy and its manager must already exist.
	/// </summary>
	[Token(Token = "0x20002CF")]
	public class Ambient_AudioEvent : MonoBehaviour
	{
		[Token(Token = "0x60013C4")]
		[Address(RVA = "0x920B68", Offset = "0x920B68", VA = "0x920B68")]
		public void PlayAmbient()
		{
			// The controller ignores the call when this zone is already the current one, so
			// repeated triggers do not restart the sound.
			BriteTiaProxy.Instance.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(this.ambient);
		}

		[Token(Token = "0x60013C5")]
		[Address(RVA = "0x920C10", Offset = "0x920C10", VA = "0x920C10")]
		public void PauseUnpauseAmbient(bool pause)
		{
			// True pauses and false unpauses, the same as the two parameterless methods below.
			BriteTiaProxy.Instance.managerAudioInstance.ambient_AudioControllerManager.PauseAmbient(pause);
		}

		[Token(Token = "0x60013C6")]
		[Address(RVA = "0x920CB8", Offset = "0x920CB8", VA = "0x920CB8")]
		public void PauseAmbient()
		{
			BriteTiaProxy.Instance.managerAudioInstance.ambient_AudioControllerManager.PauseAmbient(true);
		}

		[Token(Token = "0x60013C7")]
		[Address(RVA = "0x920D60", Offset = "0x920D60", VA = "0x920D60")]
		public void UnPauseAmbient()
		{
			BriteTiaProxy.Instance.managerAudioInstance.ambient_AudioControllerManager.PauseAmbient(false);
		}

		[Token(Token = "0x60013C8")]
		[Address(RVA = "0x920E04", Offset = "0x920E04", VA = "0x920E04")]
		public void StopAmbient()
		{
			BriteTiaProxy.Instance.managerAudioInstance.ambient_AudioControllerManager.StopAmbient();
		}

		/// <summary>
		/// Zone that PlayAmbient requests.
		/// </summary>
		[Token(Token = "0x4001094")]
		[FieldOffset(Offset = "0x18")]
		public AMBIENT_ZONE ambient;
	}
}
