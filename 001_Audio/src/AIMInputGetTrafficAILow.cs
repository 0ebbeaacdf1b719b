/*
 * Drives a traffic vehicle's wheel colliders from AI inputs (steering, brake, throttle, speed,
 * target point) in one of two modes, chosen on each call by the basicPhysics flag. OnEnable caches
 * the rigidbody, sets the center of mass and wheel substeps, and arms an initial impulse.
 * OnDisable clears the mode, crash and blink state. The basic path sets motor, brake and steer
 * values directly and toggles turn-signal coroutines. The precision path syncs the visual wheels,
 * runs Brake then Accell, averages tractor torque into velocityDelta and steers toward the target
 * by signed angle. ChangeToBasicPhysics switches modes at runtime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class AIMInputGetTrafficAILow : MonoBehaviour
{
	/// <summary>
	/// Its currentMPH and maxMPH set the speed bands in Brake and Accell. It is fetched in Awake,
	/// so the component must sit on the same object.
	/// </summary>
	private TSTrafficAI trafficAI;
	public TrafficCarType typeOfVehicle;
	public Transform COM;

	public bool debugInfoMode;

	[Tooltip("Delta value factor, anyway calculated when the AI is updated. It is used to set the wheels angle based on the vehicle linear speed.")]
	public float deltaFactor = 1f;
	private Vector3 accelerationPrev;
	private Vector3 accelerationDelta;

	public bool basicPhysics;
	public float basicPhysicsLinearSpeed;
	public float basicPhysicsBrakeForce;
	public float basicPhysicsTurningSpeed;
	/// <summary>
	/// Motor torque given to every tractor wheel in basic mode while initialImpulse is set.
	/// </summary>
	public float initialImpulseMagnitude;

	[Header("SYSTEM VARIABLES")]
	public bool crashed;
	private Vector3 localspeed;

	[Header("LIGHT SETTINGS")]
	public GameObject turnRightLight;
	public GameObject turnLeftLight;

	private Transform myTransform;
	private Rigidbody rigidBody;
	public List<AxesSimplePhysicsCarWheel> wheels;
	public WheelCollider[] tractorWheels;
	public WheelCollider[] steeringWheels;

	public float velocityDelta;
	/// <summary>
	/// One flag shared by both turn signals. Setting it gates the coroutine start, and clearing it
	/// ends the LightBlinking loop at its next check.
	/// </summary>
	private bool blinking;
	/// <summary>
	/// Time of the last Brake pass, used to derive the elapsed time for the brake torque formula.
	/// </summary>
	private float previousTime;
	private float deltaTime;

	[Header("CAR PARAMETERS")]
	[Range(0.1f, 1f)]
	public float SteerFactor = 0.6f;
	[Range(1f, 400f)]
	public float SteerLimit = 300f;
	/// <summary>
	/// First-order smoothed steer value: each update moves it by (target - current) / SteerLimit.
	/// With SteerLimit 300 it closes 1/300 of the gap per call.
	/// </summary>
	private float steeringAngle;

	[Header("CUSTOM FRICTION WITHIN GROUND TAGS")]
	public float VelocityFactor = 1f;
	public float BrakeFactor = 0.01f;

	[Header("AUDIO")]
	public TrafficCarAudioManager audioManager;

	private float basicAceleration;
	private Quaternion globalRotation;
	private Vector3 nextPosition;
	private Vector3 smoothDampVelocity;
	private float smoothDampVelocity_Y;

	private bool initialImpulse;

	void OnEnable()
	{
		myTransform = transform;
		rigidBody = GetComponent<Rigidbody>();
		// COM must be assigned. Its localPosition matches the rigidbody's local space only when
		// COM is a direct child of this object.
		rigidBody.centerOfMass = COM.localPosition;
		for (int i = 0; i < wheels.Count; i++)
		{
			// Each collider in wheels needs at least one child transform, or GetChild(0) throws.
			wheels[i].trueMotor = wheels[i].colliderWheel.transform.GetChild(0).transform;
			// Per Unity's ConfigureVehicleSubsteps: a speed threshold of 100, 30 substeps below it
			// and 4 above it.
			wheels[i].colliderWheel.ConfigureVehicleSubsteps(100f, 30, 4);
		}
		for (int i = 0; i < steeringWheels.Length; i++)
		{
			steeringWheels[i].ConfigureVehicleSubsteps(100f, 30, 4);
		}
		steeringAngle = 0f;
		// Rearmed on every enable, so a re-enabled vehicle gets launch torque again in basic mode.
		initialImpulse = true;
	}

	void OnDisable()
	{
		// Reset basicPhysics parameters
		initialImpulse = false;
		blinking = false;
		crashed = false;
		basicPhysics = false;
	}

	void Awake()
	{
		// Awake runs before OnEnable, so these references exist before the first AI update
		// arrives.
		audioManager = GetComponent<TrafficCarAudioManager>();
		trafficAI = GetComponent<TSTrafficAI>();
	}

	public void OnAIUpdate(float steering, float brake, float throttle, float speed, bool isUpSideDown, Vector3 targetPoint, bool playerDetected = false)
	{
		if (basicPhysics)
		{
			OnAIUpdateBasicPhysics(steering, throttle, brake, targetPoint);
			return;
		}
		// Update vehicle controls
		OnAIUpdatePrecisionPhysics(steering, brake, throttle, speed, isUpSideDown, targetPoint, playerDetected);
	}

	// This function makes the traffic vehicle simpler, cheaper, faster, but less accurate. Driving
	// basically keeps the vehicle near its linear speed, and turning to pursuit the next waypoint.
	private void OnAIUpdateBasicPhysics(float steer, float throttle, float brake, Vector3 targetPoint)
	{
		// Re-fetched on each call rather than relying on the OnEnable cache.
		myTransform = transform;
		rigidBody = GetComponent<Rigidbody>();

		// Setting max linear speed
		// ================================================
		localspeed = myTransform.InverseTransformDirection(rigidBody.velocity);
		// Sideways motion is dropped and reverse is clamped to zero, so only forward speed caps
		// the throttle.
		localspeed.x = 0f;
		if (localspeed.z < 0f)
		{
			localspeed.z = 0f;
		}
		// Converts m/s to km/h: 10 m/s gives 10 / 1000 * 3600 = 36, which is compared with
		// basicPhysicsLinearSpeed.
		float speed = localspeed.z / 1000f * 3600f /* Km/h */;


		// Applying motor torque
		// ================================================
		if (initialImpulse)
		{
			for (int index = 0; index < tractorWheels.Length; index++)
			{
				tractorWheels[index].motorTorque = initialImpulseMagnitude;
			}
			// initial impulse is up to until the vehicle has completed the first waypoint
			if ((targetPoint - transform.position).sqrMagnitude < 144)
				initialImpulse = false;
		}
		else if (speed < basicPhysicsLinearSpeed)
		{
			// Below the speed cap, torque is throttle * 100 (throttle 0.5 gives 50). At or above
			// the cap, torque drops to 0 and the car coasts.
			for (int index = 0; index < tractorWheels.Length; index++)
			{
				tractorWheels[index].motorTorque = throttle * 100f;
			}
		}
		else
		{
			for (int index = 0; index < tractorWheels.Length; index++)
			{
				tractorWheels[index].motorTorque = 0;
			}
		}


		// Applying brakes, on updating the car passive velocity depending on the ground tags
		for (int index = 0; index < steeringWheels.Length; ++index)
		{
			// Brake torque on the steering wheels is released each call, so only the tractor
			// wheels ever hold the car.
			steeringWheels[index].brakeTorque = 0f;
		}

		// UpdateCarSpeed also strips any backward velocity from the rigidbody before the speed is
		// read.
		UpdateCarSpeed(out var carSpeed);
		// A near-stationary car with no throttle and straight steering is held with brake torque
		// 100 on the tractor wheels.
		if (Math.Abs(carSpeed) < 0.2f && throttle < 0.1f && Math.Abs(steer) < 0.1f)
		{
			for (int index = 0; index < tractorWheels.Length; index++)
			{
				tractorWheels[index].brakeTorque = 100f;
			}
		}
		else
		{
			// Applying brakes
			// ================================================
			for (int index = 0; index < tractorWheels.Length; index++)
			{
				tractorWheels[index].brakeTorque = 0f;
			}
			if (Math.Abs(steer) < basicPhysicsTurningSpeed)
			{
				for (int index = 0; index < steeringWheels.Length; index++)
				{
					// For example, steer 0.1 with SteerLimit 300 gives 0.1 * 300 * 0.01745 ≈ 0.52,
					// assigned as steerAngle.
					steeringWheels[index].steerAngle = steer * SteerLimit * Mathf.Deg2Rad;
				}
				steeringAngle += (steer * SteerFactor - steeringAngle) / SteerLimit;
			}
			// This runs after the small-steer block, so for a crashed car its 3% scaling replaces
			// that angle.
			if (crashed)
			{
				for (int index = 0; index < steeringWheels.Length; index++)
				{
					steeringWheels[index].steerAngle = steer * SteerLimit * 0.03f * Mathf.Deg2Rad;
					// Inside the loop, so steeringAngle takes one smoothing step per steering
					// wheel.
					steeringAngle += (steer * SteerFactor * 0.03f - steeringAngle) / SteerLimit;
				}
			}
			else if (Math.Abs(steer) >= basicPhysicsTurningSpeed && !initialImpulse)
			{
				for (int index = 0; index < steeringWheels.Length; index++)
				{
					// Sharp turns, outside the initial impulse, use 30% of the full angle.
					steeringWheels[index].steerAngle = steer * SteerLimit * 0.3f * Mathf.Deg2Rad;
					steeringAngle += (steer * SteerFactor * 0.03f - steeringAngle) / SteerLimit;
				}
			}
		}

		// Turn signals updated
		if (steer > basicPhysicsTurningSpeed)
		{
			// The signal direction follows the sign of steer against the same threshold. Both
			// calls write the shared blinking flag, so their order affects its final value.
			OnTurnRight(true);
			OnTurnLeft(false);
		}
		else if (steer < -basicPhysicsTurningSpeed)
		{
			OnTurnLeft(true);
			OnTurnRight(false);
		}
		else
		{
			OnTurnLeft(false);
			OnTurnRight(false);
		}

		// Turning updated
		for (int index = 0; index < wheels.Count; ++index)
		{
			if (wheels[index] != null)
			{
				// Only the first two entries of wheels are treated as steered.
				if (index < 2)
				{
					wheels[index].colliderWheel.steerAngle = steer * SteerLimit * Mathf.Deg2Rad;
				}
				if (!crashed)
				{
					// Axle tuning is skipped once the vehicle has crashed.
					wheels[index].tuneWheelAxle();
				}
			}
		}
	}

	public void ChangeToBasicPhysics(bool basic, bool vehicleIsStopped = false)
	{
		for (int i = 0; i < wheels.Count; i++)
		{
			// The colliders listed in wheels are disabled in basic mode and re-enabled otherwise.
			// Basic mode drives the tractorWheels and steeringWheels arrays instead.
			wheels[i].colliderWheel.enabled = !basic;
		}
		basicPhysics = basic;
		if (basicPhysics)
		{
			// Adds a small nudge: forward basicPhysicsLinearSpeed / 60000 and up 50 / 60000. At
			// speed 60 that is 0.001 forward and about 0.00083 up. Needs rigidBody already set by
			// OnEnable.
			rigidBody.velocity += transform.forward * basicPhysicsLinearSpeed/1000f/60f + transform.up * 50f / 1000f / 60f;
			if (vehicleIsStopped)
				initialImpulse = true;
		}
	}

	// Physics version for traffic simulation using AIMInputGetLowTrafficAI.
	private void OnAIUpdatePrecisionPhysics(float steering, float brake, float throttle, float speed, bool isUpSideDown, Vector3 targetPoint, bool playerDetected = false)
	{
		// Expects at least two tractor and two steering colliders and four wheel entries. Entries
		// 0–1 mirror the tractor colliders and entries 2–3 mirror the steering colliders.
		myTransform = transform;
		rigidBody = GetComponent<Rigidbody>();

		// Updating wheels visual aspect and rotation
		ApplyLocalPositionToVisuals(tractorWheels[0], wheels[0].visualWheel,
			wheels[0].flipVisuals);
		ApplyLocalPositionToVisuals(tractorWheels[1], wheels[1].visualWheel,
			wheels[1].flipVisuals);
		ApplyLocalPositionToVisuals(steeringWheels[0], wheels[2].visualWheel,
			wheels[2].flipVisuals);
		ApplyLocalPositionToVisuals(steeringWheels[1], wheels[3].visualWheel,
			wheels[3].flipVisuals);


		// Apply motor torque and brakes
		// ===========================================================
		Brake(brake, deltaTime, speed);
		// Brake always runs first, and throttle is applied only when the brake input is at most
		// 0.01.
		if (brake <= 0.01f)
		{
			Accell(throttle, deltaTime);
		}

		// Average tractor motor torque: for example, two wheels at 2 and 4 give 3. The length
		// check avoids dividing by zero.
		velocityDelta = 0f;
		for (int i = 0; i < tractorWheels.Length; i++)
		{
			velocityDelta += tractorWheels[i].motorTorque;
		}
		if (tractorWheels.Length > 0)
			velocityDelta /= tractorWheels.Length;

		// With no target, an upside-down body or a detected player, steering is left at its last
		// value.
		if (targetPoint == Vector3.zero || isUpSideDown || playerDetected)
		{
			return;
		}

		// Steer vehicle based on waypoints and targetpoints
		var directionPosition2Point = targetPoint - myTransform.position;
		// Signed angle about world up in degrees. A target to the right gives a positive value,
		// which is passed unchanged as the steer angle.
		var angle = Vector3.SignedAngle(transform.forward, directionPosition2Point, Vector3.up);
		SetSteering(angle);
	}

	// Update the current mph of the traffic vehicle
	public void UpdateCarSpeed(out float carSpeed)
	{
		// Only a backward component is zeroed and written back to the rigidbody. Sideways and
		// vertical velocity are kept.
		localspeed = myTransform.InverseTransformDirection(rigidBody.velocity);
		if (localspeed.z < 0.0f)
		{
			localspeed.z = 0.0f;
			rigidBody.velocity = transform.localToWorldMatrix.MultiplyVector(localspeed);
		}

		// For example, 10 forward gives 10 / 1000 * 0.6 = 0.006. The basic path compares this
		// value against 0.2.
		carSpeed = localspeed.z / 1000f * (6f / 10f);
	}

	private void OnTurnLeft(bool isTurning)
	{
		if (isTurning)
		{
			// Any exception, such as an unassigned light, is discarded, so the vehicle keeps
			// driving without signals.
			try
			{
				turnLeftLight.SetActive(true);
				if (!blinking)
				{
					blinking = true;
					StartCoroutine(LightBlinking(turnLeftLight, 0.3f));
				}
			}
			catch { }
		}
		else
		{
			try
			{
				turnLeftLight.SetActive(false);
				blinking = false;
			}
			catch { }
		}
	}

	private void OnTurnRight(bool isTurning)
	{
		if (isTurning)
		{
			try
			{
				turnRightLight.SetActive(true);
				if (!blinking)
				{
					blinking = true;
					StartCoroutine(LightBlinking(turnRightLight, 0.3f));
				}
			}
			catch { }
		}
		else
		{
			try
			{
				turnRightLight.SetActive(false);
				blinking = false;
			}
			catch { }
		}

	}

	// It doesnt check whether the vehicle is traffic or player, only the Light component
	private IEnumerator LightBlinking(GameObject blinkingLight, float blinkingTiming)
	{
		// Each pass waits blinkingTiming, toggles the light, then waits half that. With 0.3 that
		// is 0.45 s per toggle. The flag is checked only between toggles, and the light ends
		// switched off.
		while (blinking)
		{
			if (blinkingLight.activeInHierarchy)
			{
				yield return new WaitForSeconds(blinkingTiming);
				blinkingLight.SetActive(false);
				yield return new WaitForSeconds(blinkingTiming * .5f);
			}
			else
			{
				yield return new WaitForSeconds(blinkingTiming);
				blinkingLight.SetActive(true);
				yield return new WaitForSeconds(blinkingTiming * .5f);
			}
		}
		blinkingLight.SetActive(false);
	}

	public void OnTurningRight(bool isTurning)
	{
	}

	private void Brake(float brakeInput, float deltaTime, float speed)
	{
		// Runs whenever braking is requested or speed is non-negative.
		if (brakeInput > 0f || speed >= 0f)
		{
			// Overwrites the deltaTime parameter with the time since the last pass.
			deltaTime = Time.time - previousTime;
			// The brake input is replaced by a speed band: 0.5 above 80% of maxMPH, 0 below 10%,
			// and 0.25 between.
			if (trafficAI.currentMPH > trafficAI.maxMPH * 0.8f)
			{
				brakeInput = 0.5f;
			}
			else if (trafficAI.currentMPH < trafficAI.maxMPH * 0.1f)
			{
				brakeInput = 0f;
			}
			else
			{
				brakeInput = 0.25f;
			}

			for (var i = 4; i < wheels.Count; i++)
			{
				if (trafficAI.currentMPH > trafficAI.maxMPH * 0.1f)
				{
					// Reverse torque b² / dt / 10 / radius: for b 0.5, dt 0.02 and radius 0.4 this
					// gives 0.25 / 0.02 / 10 / 0.4 = 3.125, applied as -3.125.
					wheels[i].colliderWheel.motorTorque = -brakeInput * brakeInput / deltaTime / 10 / wheels[i].colliderWheel.radius;
				}
				else
				{
					wheels[i].colliderWheel.brakeTorque = brakeInput * brakeInput / deltaTime / 10;
				}
			}
			// Covers every entry, including those from index 4 onward, so its assignments are the
			// values left in place for them.
			for (var i = 0; i < wheels.Count; i++)
			{
				if (trafficAI.currentMPH > trafficAI.maxMPH * 0.1f)
				{
					wheels[i].colliderWheel.motorTorque = 0;
				}
				else
				{
					wheels[i].colliderWheel.brakeTorque = brakeInput * brakeInput / deltaTime / 10;
				}
			}
			// Updated only when the branch runs, so a skipped call lengthens the next interval.
			previousTime = Time.time;
		}
	}

	// Manages the CarSpeed by respect the maximum value
	private void Accell(float aceleration, float deltaTime)
	{
		basicAceleration = aceleration;
		// At 250 currentMPH or above, tractor torque is held at 0.01. Otherwise it is throttle *
		// 2, for example 0.7 gives 1.4.
		if (trafficAI.currentMPH >= 250)
		{
			for (int i = 0; i < tractorWheels.Length; i++)
				tractorWheels[i].motorTorque = CalculateTorqueFromAceleration(0.01f);
		}
		else
		{
			for (int i = 0; i < tractorWheels.Length; i++)
				tractorWheels[i].motorTorque = CalculateTorqueFromAceleration(basicAceleration * 2);
		}
	}

	// Control action over the steering wheels
	private void SetSteering(float steer)
	{
		// Both branches do the same work: the angle in degrees goes to the first two steering
		// colliders, so at least two are required.
		if (steer > SteerLimit)
		{
			for (int i = 0; i < 2; i++)
			{
				steeringWheels[i].steerAngle = steer;
			}
			steeringAngle += (steer * SteerFactor - steeringAngle) / SteerLimit;
		}
		else
		{
			for (int i = 0; i < 2; i++)
			{
				steeringWheels[i].steerAngle = steer;
			}
			steeringAngle += (steer * SteerFactor - steeringAngle) / SteerLimit;
		}
	}

	private void turnRight()
	{
	}

	private void turnLeft()
	{
	}

	private float CalculateVelocityDeltaFromAceleration(float aceleration, float deltaTime)
	{
		return aceleration * deltaTime;
	}

	private float CalculateTorqueFromAceleration(float aceleration)
	{
		// Returns its input unchanged, so acceleration values are used directly as torque.
		return aceleration;
	}

	public void ApplyLocalPositionToVisuals(WheelCollider collider, Transform visualWheel, bool flipVisuals)
	{
		if (visualWheel == null)
		{
			return;
		}

		// Copies the collider's world pose onto the visual wheel. A null visual is skipped.
		collider.GetWorldPose(out var position, out var rotation);
		visualWheel.transform.position = position;
		visualWheel.transform.rotation = rotation;
	}

	public void DetectWheelSlip(WheelCollider wheelCollider)
	{
		if (wheelCollider.GetGroundHit(out WheelHit wheelHit))
		{
			if (wheelHit.collider) return;
		}
	}
}
