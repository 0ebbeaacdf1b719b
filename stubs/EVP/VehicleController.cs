// Stand-in for the vehicle-physics asset's controller (namespace EVP): holds the tuning values the game's
// cars read and set; each physics step it reads the body and the wheel colliders and hands the inputs to
// the wheels. No tire model: no physics runs here.
using System;
using UnityEngine;

namespace EVP
{
    // The car's wheel colliders.
    [Serializable]
    public class VehicleWheels
    {
        public WheelCollider[] wheelColliders = new WheelCollider[0];

        public float WheelRadius => wheelColliders.Length > 0 && wheelColliders[0] != null ? wheelColliders[0].radius : 0f;
    }

    // One wheel as the controller sees it in a physics step.
    public class WheelData
    {
        public WheelCollider collider;
        public bool isGrounded;
        public float extensionLength;
    }

    // One wheel's contact, as the tire effects read it.
    public struct WheelState
    {
        public WheelHit Hit;
        public Vector3 groundHitVelocity;
        // Share of the wheel's ground speed that is sideways (0 rolling straight, 1 sliding sideways).
        public float skidmarkDensity;
    }

    // Tuning values come from the car, as its Inspector would set them.
    public class VehicleController : MonoBehaviour
    {
        public VehicleWheels w_Wheel = new VehicleWheels();

        // Inputs: steer in [-1, 1] (right positive), throttle (negative reverses), brake and handbrake in [0, 1].
        public float steerInput;
        public float throttleInput;
        public float brakeInput;
        public float handbrakeInput;

        public float topSpeed;
        public float maxDriveForce;
        public float maxBrakeForce;
        public float maxDriveSlip;
        public float steeringLimit;
        public float antiRoll;
        public float handlingBias;
        public float rearWheelsTireFriction;
        public float rearToFrontTireFriction;
        public float frontToRearBrakeFriction;
        public bool tractionControlEnabled;
        public float tractionControlRatio;
        public bool forwardRollingResistance;
        public bool forwardRollingResistanceApplied;
        public bool sideRollingResistance;
        public bool sideRollingResistanceApplied;
        public float JetPackPower;
        public bool useSeatPositions;
        public Transform localBounds;

        // Read from the body and the wheels each physics step.
        public float speed { get; private set; }
        public bool isGrounded { get; private set; }
        public bool brakesApplied { get; private set; }

        // Kept each physics step, not set in the Inspector.
        [NonSerialized] public WheelData[] wheelData = new WheelData[0];
        [NonSerialized] public WheelState[] wheelStates = new WheelState[0];

        protected Rigidbody rigid;
        protected Quaternion prevRotation = Quaternion.identity;
        protected Quaternion prevBodyRotation = Quaternion.identity;
        protected Quaternion deltaRot = Quaternion.identity;
        private Quaternion lastRotation = Quaternion.identity;

        public Rigidbody vehicleRigidbody => rigid;
        protected Rigidbody localRigidbody => rigid;

        protected virtual void FixedUpdate()
        {
            if (rigid == null) rigid = GetComponent<Rigidbody>();
            if (wheelData.Length != w_Wheel.wheelColliders.Length)
            {
                wheelData = new WheelData[w_Wheel.wheelColliders.Length];
                wheelStates = new WheelState[wheelData.Length];
                for (int i = 0; i < wheelData.Length; i++)
                    wheelData[i] = new WheelData { collider = w_Wheel.wheelColliders[i], extensionLength = w_Wheel.wheelColliders[i].suspensionDistance };
            }
            prevRotation = lastRotation;
            lastRotation = transform.rotation;

            Vector3 velocity = rigid != null ? rigid.velocity : Vector3.zero;
            speed = velocity.magnitude;
            brakesApplied = brakeInput > 0f;
            isGrounded = false;
            for (int i = 0; i < wheelData.Length; i++)
            {
                WheelData wd = wheelData[i];
                wd.isGrounded = wd.collider.isGrounded;
                isGrounded |= wd.isGrounded;
                wd.collider.GetGroundHit(out WheelHit hit);
                float sideways = speed > 0f ? Mathf.Abs(Vector3.Dot(velocity, wd.collider.transform.right)) / speed : 0f;
                wheelStates[i] = new WheelState { Hit = hit, groundHitVelocity = wd.isGrounded ? velocity : Vector3.zero, skidmarkDensity = wd.isGrounded ? sideways : 0f };
                ApplyTireForces(wd);
            }
        }

        // Front wheels (ahead of the body's centre) steer; rear wheels take the handbrake; all drive and brake.
        protected virtual void ApplyTireForces(WheelData wd)
        {
            WheelCollider wheel = wd.collider;
            bool front = wheel.transform.localPosition.z > 0f;
            wheel.motorTorque = throttleInput * maxDriveForce * wheel.radius;
            wheel.brakeTorque = Mathf.Max(brakeInput, front ? 0f : handbrakeInput) * maxBrakeForce * wheel.radius;
            wheel.steerAngle = front ? Mathf.Clamp(steerInput, -1f, 1f) * steeringLimit : 0f;
        }

        // Contacts are the physics engine's to resolve; nothing to add here.
        protected virtual void OnCollisionEnter(Collision collision)
        {
        }

        protected virtual void OnCollisionStay(Collision collision)
        {
        }
    }
}
