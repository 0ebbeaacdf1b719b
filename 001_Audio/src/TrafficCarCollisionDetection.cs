/*
 * Passes each collision's relative speed to the audio manager as the impact magnitude.
 */
using UnityEngine;

public class TrafficCarCollisionDetection : MonoBehaviour
{
	private void OnCollisionEnter(Collision collision)
	{
		this.audioManager.ReproduceCollisionSound(collision.relativeVelocity.magnitude);
	}

	public TrafficCarAudioManager audioManager;
}
