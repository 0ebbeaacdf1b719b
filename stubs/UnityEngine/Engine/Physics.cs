// Stand-in for the engine's physics types (bodies, colliders, wheels, joints, collisions, layers): plain holders, no simulation; collisions come from the host calling the messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        private Vector3 force, torque;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public bool freezeRotation { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;

        // No physics step consumes them: forces add up, in force units, for the host to read.
        private Vector3 AsForce(Vector3 f, ForceMode mode) => mode == ForceMode.Force ? f : mode == ForceMode.Acceleration ? f * mass
            : (mode == ForceMode.Impulse ? f : f * mass) / Time.fixedDeltaTime;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => this.force += AsForce(force, mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => this.torque += AsForce(torque, mode);
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(torque), mode);
        public Vector3 GetAccumulatedForce() => force;
        public Vector3 GetAccumulatedTorque() => torque;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }

    [Serializable]
    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public struct WheelHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float force { get; set; }
    }

    public class WheelCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float suspensionDistance { get; set; } = 0.3f;
        public JointSpring suspensionSpring { get; set; } = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        // Set by the host or a test, as physics would find it.
        public bool isGrounded { get; set; }

        public void ConfigureVehicleSubsteps(float speedThreshold, int stepsBelowThreshold, int stepsAboveThreshold) { }

        // No suspension is simulated: the wheel hangs at full suspension travel, turned by the steer angle.
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position - transform.up * suspensionDistance;
            quat = transform.rotation * Quaternion.Euler(0f, steerAngle, 0f);
        }

        // A grounded wheel touches just below its bottom; the ground's collider is not known here.
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = default;
            if (isGrounded) hit.point = transform.position - transform.up * radius;
            return isGrounded;
        }
    }

    public class Joint : Component { }

    public class ConfigurableJoint : Joint { }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    // Built by the host or a test and handed to OnCollisionEnter/Stay/Exit.
    public class Collision
    {
        private GameObject other;

        public Collider collider { get; set; }
        public Vector3 relativeVelocity { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public GameObject gameObject { get => other ?? (rigidbody != null ? rigidbody.gameObject : collider?.gameObject); set => other = value; }
        public Transform transform => gameObject?.transform;
    }

    public struct LayerMask
    {
        // The project's layer names, as its settings hold them: the engine's own, plus those the host sets.
        internal static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };

        static LayerMask() => Reset();

        internal static void Reset()
        {
            layers.Clear();
            foreach (var (name, layer) in new[] { ("Default", 0), ("TransparentFX", 1), ("Ignore Raycast", 2), ("Water", 4), ("UI", 5) }) layers[name] = layer;
        }

        public static int NameToLayer(string layerName) => layerName != null && layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }
}
