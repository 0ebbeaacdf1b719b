using UnityEngine;

/// <summary>
/// Empty body; holds the dust and spark systems and impact fields for the car's collision effects.
/// </summary>
public class CarParticles : MonoBehaviour
{
	private void OnDisable()
	{
	}

	private void Update()
	{
	}

	public void Init()
	{
	}

	public void Deinitialize()
	{
	}

	private void OnNewCarInput(AIM_CarInput carInput)
	{
	}

	public void CollisionEnter(Collision collision)
	{
	}

	public void CollisionStay(Collision collision)
	{
	}

	public void CollisionExit(Collision collisionInfo)
	{
	}

	/// <summary>
	/// Dust runs while the car touches the ground.
	/// </summary>
	public void Grounded(bool grounded)
	{
		if (grounded)
			dustParticleSystem.Play();
		else
			dustParticleSystem.Stop();
	}

	private void ColorBodywork()
	{
	}

	public float GetSpeedMS(Vector3 velocity)
	{
		float result = default(float);
		return result;
	}

	public BodyworkParticles bodyworkParticles;

	public ParticleSystem dustParticleSystem;

	public ParticleSystem sparksParticleSystem;

	private CarStatus carStatus;

	private Vector3 impactVelocityVector;

	private float thresholdParticlesCarVelocity;

	private float impactVelocity;
}
