/*
 * Emits tire smoke from a runtime-added Unity ParticleSystem at each grounded wheel of a
 * VehicleController, scaled by that wheel's skid density. Initialize_TireSmoke must run first;
 * after it, Update calls CheckWheels_V2 every frame. CheckWheels_V2 advances a per-wheel timer and
 * computes a point above the contact. When a wheel is skidding and its interval has passed, it
 * calls EmitParticle_V2, which tops up the live particle count and returns an intensity used to
 * update the wheel's state. particleState and wheelStates are indexed by wheel collider, so each
 * needs at least as many entries.
 */
using System;
using EVP;
using UnityEngine;

public class AIM_TireSmoke : MonoBehaviour
{
    [Header("Smoke Attributes")]
    public VehicleController _vehicleController;
    public float maxLifetime;
    public float timeBetweenParticles;
    public float minParticleSize;
    public float maxParticleSize;
    public float maxParticleAlpha;
    [Range(0f, 20f)]
    public float tireVelocityRatio;
    public Color Color1;
    public Color Color2;
    public bool randomColor;
    [Header("Smoke Attributes/SlidingSmoke")]
    public float minTimeSkidingForSmoke;
    public float maxTimeSkidingForSmoke;
    public float minSlipForSmoke;
    public float maxSlipForSmoke;
    public float minAngleForLateralSliping;
    public Vector3 smokeParticlePositionOffset;
    public WheelSmokeParticleState[] particleState;
    private Vector3 position;
    private ParticleSystem m_particles;
    private ParticleSystem.EmitParams m_emitParams;
    private ParticleSystem.Particle m_particle;

    private void OnEnable()
    {
        // Resets the shared emit parameters, which keep values between emissions because
        // CheckWheels_V2 and EmitParticle_V2 each write to them.
        m_emitParams = default(ParticleSystem.EmitParams);
    }

    public void Initialize_TireSmoke(VehicleController vehicleController)
    {
        _vehicleController = vehicleController;
        // Until this has added the particle system, Update leaves the wheels alone.
        m_particles = gameObject.AddComponent<ParticleSystem>();
        var main = m_particles.main;
        main.startColor = Color.white;
        main.scalingMode = ParticleSystemScalingMode.Hierarchy;
        main.simulationSpace = ParticleSystemSimulationSpace.World;
        main.startLifetime = maxLifetime;
        // Hard cap on live particles; EmitParticle_V2 clamps every request so the count never goes
        // past it.
        main.maxParticles = 30;
        main.loop = false;
    }

    public void Deinitialize_TireSmoke()
    {
        Destroy(m_particles);
    }

    private void Update()
    {
        if (m_particles != null)
        {
            CheckWheels_V2();
        }
    }

    private void CheckWheels_V2()
    {
        int maxParticles = m_particles.main.maxParticles;
        for (int i = 0; i < _vehicleController.w_Wheel.wheelColliders.Length; i++)
        {
            WheelState wheelState = _vehicleController.wheelStates[i];
            WheelHit Hit = wheelState.Hit;
            float skidmarkDensity = wheelState.skidmarkDensity;
            // The timer advances even for airborne wheels, so a wheel that lands after a long gap
            // can emit at once.
            particleState[i].timeSinceLastParticle += Time.deltaTime;
            if (Hit.collider == null)
                continue;

            // Moves the hit point along the wheel's up axis by wheel radius plus suspension
            // distance, minus a term scaled by hit force and spring. All three components use the
            // same scalar.
            Vector3 smokePosition = Hit.point + new Vector3()
            {
                x = _vehicleController.w_Wheel.wheelColliders[i].transform.up.x * (_vehicleController.w_Wheel.WheelRadius + _vehicleController.w_Wheel.wheelColliders[i].suspensionDistance - Hit.force * _vehicleController.w_Wheel.wheelColliders[i].suspensionSpring.spring / (_vehicleController.vehicleRigidbody.mass * Time.deltaTime * 60000f)),
                y = _vehicleController.w_Wheel.wheelColliders[i].transform.up.y * (_vehicleController.w_Wheel.WheelRadius + _vehicleController.w_Wheel.wheelColliders[i].suspensionDistance - Hit.force
                    * _vehicleController.w_Wheel.wheelColliders[i].suspensionSpring.spring / (_vehicleController.vehicleRigidbody.mass * Time.deltaTime * 60000f)),
                z = _vehicleController.w_Wheel.wheelColliders[i].transform.up.z
                    * (_vehicleController.w_Wheel.WheelRadius + _vehicleController.w_Wheel.wheelColliders[i].suspensionDistance - Hit.force * _vehicleController.w_Wheel.wheelColliders[i].suspensionSpring.spring / (_vehicleController.vehicleRigidbody.mass * Time.deltaTime * 60000f))
            };

            if (skidmarkDensity > 0f && particleState[i].timeSinceLastParticle >= timeBetweenParticles)
            {
                // Passing 10 makes EmitParticle_V2 top up to 10 live particles. With 4 alive it
                // emits 6; with 12 alive it emits none.
                float intensity = EmitParticle_V2(smokePosition, _vehicleController.wheelStates[i].groundHitVelocity, 1f, skidmarkDensity, 10);
                int particleCount = m_particles.particleCount;
                // When the system is full, the timer is not reset, so the wheel tries again next
                // frame.
                if (m_particles != null && particleCount == maxParticles)
                    continue;

                particleState[i].timeSinceLastParticle = 0f;
                // Size is clamped to [minParticleSize, maxParticleSize]. For example, intensity
                // 0.4 with limits 0.5 and 2 gives 0.5.
                particleState[i].lastSize = Mathf.Min(Mathf.Max(intensity, minParticleSize), maxParticleSize);
                particleState[i].lastAlpha = Mathf.Min(Mathf.Max(intensity, 0f), maxParticleAlpha);
                // Divides by the ratio only when it is above 0.001; otherwise it uses 0.001.
                // Example: force 3000, ratio 10, density 0.5 gives 3000/10/100*0.5−300 = −298.5.
                if (tireVelocityRatio > 0.0010f)
                {
                    m_emitParams.angularVelocity = Hit.force / tireVelocityRatio / 100f * skidmarkDensity - 300f;
                    continue;
                }
                // This value is stored in m_emitParams, so it takes effect on the next Emit call,
                // not the one just made.
                m_emitParams.angularVelocity = Hit.force / 0.001f / 100f * skidmarkDensity - 300f;
            }
            else if (skidmarkDensity < 0.5f)
            {
                // A non-emitting frame with low density primes the timer, so the next qualifying
                // frame emits immediately.
                particleState[i].timeSinceLastParticle = timeBetweenParticles;
            }
        }
    }
    /// <summary>
    /// Returns an intensity in [0,1], or the fixed fallback, and emits enough particles to reach
    /// particleCount live ones, within the system cap.
    /// </summary>
    public float EmitParticle_V2(Vector3 position, Vector3 wheelVelocity, float skidValue, float densityValue, int particleCount)
    {
        float intensity;
        if (maxSlipForSmoke != 0.0030f)
        {
            float slipRatio = (skidValue - minSlipForSmoke / maxSlipForSmoke) / (maxTimeSkidingForSmoke - minTimeSkidingForSmoke);
            // Mathf.Lerp clamps densityValue to [0,1]. With density 1 the result is 0.007 whatever
            // slipRatio is.
            intensity = Mathf.Lerp(slipRatio, 0.0070f, densityValue);
            intensity = Mathf.Clamp01(intensity);
        }
        else
        {
            intensity = 0.0430f;
        }
        // The particle template is rebuilt on every call and stored in the shared emit parameters.
        m_particle = default(ParticleSystem.Particle);
        m_particle.position = Vector3.zero;
        m_particle.remainingLifetime = 3f;
        m_particle.velocity = Vector3.zero;
        m_particle.axisOfRotation = Vector3.zero;
        m_particle.angularVelocity3D = Vector3.zero;
        m_particle.startColor = Color2;
        m_particle.startSize = 0.1f;
        m_particle.randomSeed = 1266435728u;
        m_particle.startLifetime = 4.1f;
        m_emitParams.particle = m_particle;
        int emitCount;
        // A request above the system cap emits nothing.
        if (particleCount <= m_particles.main.maxParticles)
        {
            int missing = particleCount - m_particles.particleCount;
            emitCount = Mathf.Clamp(missing, 0, m_particles.main.maxParticles - m_particles.particleCount);
        }
        else
        {
            emitCount = 0;
        }
        if (emitCount > 0)
        {
            m_emitParams.position = position + smokeParticlePositionOffset;
            m_emitParams.velocity = Vector3.zero;
            m_emitParams.startColor = (randomColor ? Color1 : Color2);
            // Example: maxParticleSize 2 with intensity 0.5 gives 0.2+1.0 = 1.2.
            m_emitParams.startSize = (0.2f + maxParticleSize * intensity);
            m_emitParams.randomSeed = 1266435713u;
            m_emitParams.startLifetime = maxLifetime;
            m_particles.Emit(m_emitParams, emitCount);
        }
        // The intensity is returned even when nothing was emitted, so the caller still updates
        // size and alpha.
        return intensity;
    }
}
