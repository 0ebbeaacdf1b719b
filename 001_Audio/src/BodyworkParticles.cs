/*
 * Keeps a child particle system that starts white and stopped; Init later sets the color that
 * newly emitted particles start with.
 */
using UnityEngine;

public class BodyworkParticles : MonoBehaviour
{
	private void Reset()
	{
		this.particles = base.GetComponentInChildren<ParticleSystem>();
	}

	private void Awake()
	{
		if (this.particles == null)
		{
			this.particles = base.GetComponentInChildren<ParticleSystem>();
		}
		this.Init(Color.white);
		this.particles.Stop();
	}

	public void Init(Color color)
	{
		ParticleSystem.MainModule main = this.particles.main;
		main.startColor = color;
	}

	public ParticleSystem particles;
}
