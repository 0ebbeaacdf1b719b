using UnityEngine;

/// <summary>
/// The car's collision effects: sparks and bodywork particles on impacts, dust while grounded.
/// </summary>
public class CarParticles : MonoBehaviour
{
	private void OnDisable()
	{
		this.Deinitialize();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Called by the action phase: each new car input it hands over recolours the bodywork.
	/// </summary>
	public void Init()
	{
		this.actionPhaseLogic = ActionPhaseLogic.Instance;
		this.actionPhaseLogic.NewCarInput += this.OnNewCarInput;
	}

	public void Deinitialize()
	{
		if (this.actionPhaseLogic != null)
		{
			this.actionPhaseLogic.NewCarInput -= this.OnNewCarInput;
			this.actionPhaseLogic = null;
		}
	}

	private void OnNewCarInput(AIM_CarInput carInput)
	{
		this.carStatus = carInput.GetComponent<CarStatus>();
		this.ColorBodywork();
	}

	/// <summary>
	/// An impact faster than the threshold throws sparks at the contact and bodywork particles.
	/// </summary>
	public void CollisionEnter(Collision collision)
	{
		this.impactVelocityVector = collision.relativeVelocity;
		this.impactVelocity = this.GetSpeedMS(this.impactVelocityVector);
		if (this.impactVelocity > this.thresholdParticlesCarVelocity)
		{
			Vector3 point = collision.contacts[0].point;
			this.sparksParticleSystem.transform.position = point;
			this.sparksParticleSystem.Play();
			this.bodyworkParticles.transform.position = point;
			this.bodyworkParticles.particles.Play();
		}
	}

	/// <summary>
	/// While the contact lasts the sparks follow it.
	/// </summary>
	public void CollisionStay(Collision collision)
	{
		if (this.sparksParticleSystem.isPlaying)
		{
			this.sparksParticleSystem.transform.position = collision.contacts[0].point;
		}
	}

	public void CollisionExit(Collision collisionInfo)
	{
		this.sparksParticleSystem.Stop();
		this.bodyworkParticles.particles.Stop();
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

	/// <summary>
	/// The bodywork particles take the colour of the car's paint.
	/// </summary>
	private void ColorBodywork()
	{
		this.bodyworkParticles.Init(this.carStatus.colorMesh.material.color);
	}

	public float GetSpeedMS(Vector3 velocity)
	{
		return velocity.magnitude;
	}

	public BodyworkParticles bodyworkParticles;

	public ParticleSystem dustParticleSystem;

	public ParticleSystem sparksParticleSystem;

	private CarStatus carStatus;

	private ActionPhaseLogic actionPhaseLogic;

	private Vector3 impactVelocityVector;

	private float thresholdParticlesCarVelocity;

	private float impactVelocity;
}
