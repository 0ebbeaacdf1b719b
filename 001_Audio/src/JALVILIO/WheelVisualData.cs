/*
 * Serializable per-wheel record of suspension, velocity, skidmark and skid-smoke values; every
 * field is public and starts at zero or Vector3.zero unless another script writes it.
 */
using UnityEngine;

namespace JALVILIO {
    [System.Serializable]
    public class WheelVisualData
    {
        public float colliderOffset = 0;
        public float skidmarkOffset = 0;
        public Vector3 wheelVelocity = Vector3.zero;
        public Vector3 groundSpeed = Vector3.zero;
        public float angularVelocity = 0;
        public float lastSuspensionForce;
        public float suspensionStress = 0;
        public int lastSkidmark = 0;
        public float skidmarkTime = 0;

        public float skidSmokeTime = 0;
        public Vector3 skidSmokePos;
        public float skidSmokeIntensity;
        public float skidValue;
    }
}
