/*
 * Drives a traffic car's motor, brake, horn, collision and skid sounds, each on its own
 * AudioSource. Callers pass in the current engine, brake, slip or impact values, and each method
 * maps them onto volume and pitch through Lerp between inspector limits. MuteAll stops the sources
 * and sets a flag that holds back skid sounds until it is cleared.
 */
using System;
using UnityEngine;

public class TrafficCarAudioManager : MonoBehaviour
{
	public void ReproduceMotorSound(float engineOutput)
	{
		// Maps engineOutput from -1..1 onto 0..1, so an output of 0.5 becomes 0.75.
		float normalizedOutput = (engineOutput + 1f) / 2f;
		float pitch = Mathf.Lerp(this.MinMotorPitch, this.MaxMotorPitch, normalizedOutput);
		this.motorAudioSource.volume = Mathf.Lerp(this.MinMotorVolume, this.MaxMotorVolume, normalizedOutput);
		// Switches to the looping acceleration clip only when it is not already playing, so the
		// loop does not restart every call.
		if (normalizedOutput >= this.idleThreshold && engineOutput >= 0.01f && (!this.motorAudioSource.isPlaying || this.motorAudioSource.clip != this.motorAccellClip))
		{
			this.motorAudioSource.clip = this.motorAccellClip;
			this.motorAudioSource.loop = true;
			this.motorAudioSource.Play();
		}
		else if (normalizedOutput < this.idleThreshold || engineOutput < 0.01f)
		{
			this.motorAudioSource.clip = this.motorIdleClip;
			this.motorAudioSource.loop = true;
			if (!this.motorAudioSource.isPlaying)
			{
				this.motorAudioSource.Play();
			}
		}
		// Pitch is applied on every call, whichever clip ends up selected.
		this.motorAudioSource.pitch = pitch;
	}

	public void ReproduceBrakeSound(float brakeInput, float speed)
	{
		// The brake stays silent only when braking is below the threshold and the speed is at or
		// under the minimum; either a hard brake or a high speed keeps it sounding.
		if ((brakeInput < this.brakeThreshold && speed <= this.minimumSpeedForBrakeSound) || !this.brakeAudioSource)
		{
			if (this.brakeAudioSource)
			{
				this.brakeAudioSource.Stop();
			}
			return;
		}
		this.BrakeInput = brakeInput;
		// Lerp clamps brakeInput to 0..1, so an input of 1 or more gives MaxBrakeVolume.
		this.brakeAudioSource.volume = Mathf.Lerp(this.MinBrakeVolume, this.MaxBrakeVolume, brakeInput);
		this.BrakeVolume = this.brakeAudioSource.volume;
		// The brake clip does not loop, so it is restarted only after the previous play has
		// finished.
		if (!this.brakeAudioSource.isPlaying)
		{
			this.brakeAudioSource.clip = this.brakeClip;
			this.brakeAudioSource.loop = false;
			this.brakeAudioSource.Play();
		}
	}

	public void ReproduceHornSound(bool active)
	{
		if (!this.hornAudioSource)
		{
			return;
		}
		if (!active)
		{
			this.hornAudioSource.Stop();
			return;
		}
		if (!this.hornAudioSource.isPlaying)
		{
			this.hornAudioSource.clip = this.hornClip;
			this.hornAudioSource.loop = false;
			this.hornAudioSource.volume = this.hornVolume;
			this.hornAudioSource.pitch = this.hornPitch;
			// Sets a fixed 60-unit audible range whenever the horn starts.
			this.hornAudioSource.maxDistance = 60f;
			this.hornAudioSource.Play();
		}
	}

	public void ReproduceCollisionSound(float collisionMagnitude)
	{
		// Impacts weaker than minCollisionMagnitude, or no clips or source, produce no sound.
		if (!this.collisionAudioSource || this.collisionClips.Length <= 0 || collisionMagnitude < this.minCollisionMagnitude)
		{
			return;
		}
		// The raw magnitude is the Lerp factor, clamped to 0..1, so any impact of 1 or more plays
		// at maxCollisionVolume.
		float volume = Mathf.Lerp(this.minCollisionVolume, this.maxCollisionVolume, collisionMagnitude);
		// A small random pitch shift keeps repeated impacts from sounding identical.
		this.collisionAudioSource.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
		this.collisionAudioSource.clip = this.collisionClips[UnityEngine.Random.Range(0, this.collisionClips.Length)];
		this.collisionAudioSource.volume = volume;
		// PlayOneShot lets a new impact overlap one that is still playing.
		this.collisionAudioSource.PlayOneShot(this.collisionAudioSource.clip);
	}

	public void ReproduceWheelSkidSound(float wheelSlip)
	{
		// The source is stopped here only when slip is below minSlip and the manager is muted.
		if (wheelSlip < this.minSlip && this.muted)
		{
			if (this.wheelAudioSource.isPlaying)
			{
				this.wheelAudioSource.Stop();
			}
			return;
		}
		// SkidValue falls as slip rises: with minSlip 0.2, maxSlip 1 and slip 0.4, InverseLerp
		// gives 0.25, so SkidValue is 0.75.
		this.SkidValue = 1f - Mathf.Clamp01(Mathf.InverseLerp(this.minSlip, this.maxSlip, wheelSlip));
		this.wheelAudioSource.pitch = Mathf.Lerp(this.minSkidPitch, this.maxSkidPitch, this.SkidValue);
		if (!this.muted)
		{
			this.wheelAudioSource.volume = Mathf.Lerp(0f, this.maxSkidVolume, this.SkidValue);
		}
		// The looping skid clip starts only above a SkidValue of 0.25 and while unmuted.
		if (!this.wheelAudioSource.isPlaying && !this.muted && this.SkidValue > 0.25f)
		{
			this.wheelAudioSource.clip = this.skidWheelsClip;
			this.wheelAudioSource.loop = true;
			this.wheelAudioSource.Play();
		}
	}

	/// <summary>
	/// Unmuting only clears the flag; the Reproduce methods restart each sound on their next call.
	/// </summary>
	public void MuteAll(bool mute)
	{
		if (!mute)
		{
			this.muted = false;
			return;
		}
		this.muted = true;
		if (this.hornAudioSource)
		{
			this.hornAudioSource.Stop();
		}
		if (this.brakeAudioSource)
		{
			this.brakeAudioSource.Stop();
		}
		// Wheel and motor sources are stopped without a presence check, unlike the horn and brake.
		this.wheelAudioSource.Stop();
		this.motorAudioSource.Stop();
	}

	[Header("--- MOTOR ---")]
	public AudioSource motorAudioSource;

	public float MinMotorPitch;

	public float MaxMotorPitch;

	public float MinMotorVolume;

	public float MaxMotorVolume;

	[Range(0f, 1f)]
	public float idleThreshold;

	public AudioClip motorAccellClip;

	public AudioClip motorIdleClip;

	[Header("--- BRAKE ---")]
	public AudioSource brakeAudioSource;

	public float MinBrakeVolume;

	public float MaxBrakeVolume;

	[Range(0f, 1f)]
	public float brakeThreshold;

	public float minimumSpeedForBrakeSound;

	public AudioClip brakeClip;

	[Header("--- COLLISION ---")]
	public AudioSource collisionAudioSource;

	public AudioClip[] collisionClips;

	public float minCollisionVolume;

	public float maxCollisionVolume;

	public float minCollisionMagnitude;

	public float maxCollisionMagnitude;

	[Header("--- SKIDING ---")]
	public AudioSource wheelAudioSource;

	public AudioClip skidWheelsClip;

	public float minSlip;

	public float maxSlip;

	public float maxSkidVolume;

	public float minSkidPitch;

	public float maxSkidPitch;

	public float skidVolumeAttenuation;

	[Header("--- HORN ---")]
	public AudioSource hornAudioSource;

	public float hornVolume;

	public float hornVolumeAtenuation;

	public float hornPitch;

	public AudioClip hornClip;

	[Header("--- DEBUG ---")]
	public float SkidValue;

	public float BrakeInput;

	public float BrakeVolume;

	/// <summary>
	/// Set by MuteAll; it blocks skid volume changes and skid playback.
	/// </summary>
	private bool muted;
}
