/*
 * Extends the base vehicle controller with extra driving aids applied every physics step. While
 * brakes are held with traction control on, it swaps in altered brake, slip, tire-balance and
 * handling values, then restores the values captured in Start once brakes are released. It pushes
 * the car forward in fast turns and applies corrective torque against body rotation. While the car
 * stays in contact with loop or wall geometry, it adds pulls toward a bounds object. Public
 * toggles switch traction control, ESP and other assists, and can suspend tire forces.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using EVP;

namespace EVP
{
    public class AIM_VehicleControllerCustom : VehicleController
    {

        protected bool InsideLoop = false;

        // GENERAL MOD VARIABLES *************
        public int numWheelsGrounded;

        // **************************************
        // ANTI TURN AIR ROLL 
        // **************************************
        protected float airTimeAntiRoll;

        // **************************************
        // ANTI PITCH
        // **************************************
        [Range(0f, 100f)]
        public float antiPitchValue;

        [Range(0f, 300f)]
        public float rampFriction = 100;

        [Range(0f, 1f)]
        public float rampFrictionDotClamp = .1f;
        public float suspensionCompresionBoostFactor;

        // **************************************
        // SIDEWAYS FORCE SPEED UP
        // **************************************
        [Header("Sideways")]
        [Range(10f, 3000f)]
        public float sidewaysForceSpeedUp;

        [Range(0f, 2f)]
        public float tireFrictionSpeedUpMultiplier;

        [Range(.05f, .5f)]
        public float tireBalanceSum;

        [Header("Sideways Force Turning")]
        [Range(10f, 3000f)]
        public float sidewaysForceTurning;

        [Range(0f, 2f)]
        public float tireFrictionTurningMultiplier;
        public bool instantTireBalance;

        [Header("Rolling Resistance")]
        [Range(0f, .06f)]
        public float normalResistance;
        [Range(0f, .06f)]
        public float turnResistance;


        [Header("Auto Push In Turns")]
        public float topSpeedHelp;
        public float multiplierHelp;

        [Header("Handbrake")]
        public bool changeBrakeBalanceWhileHandBrake;
        public float handbrakeTurnMagnitudeHelper;
        private float handBrakeTurnIncrement;

        public float brakeForceChange;
        private float maxBrakeForceOriginalValue;
        public float maxDriveSlipChange;
        private float maxDriveSlipOriginalValue;

        public float pushHelper_TC_Off;
        public float pushHelper_TC_On;
        public float pushHelperForward_TC_Off;
        public float handlingBiasChange_TC_Off;
        private float handlingBiasOriginalValue;
        private float tractionControlRatioOriginalValue;
        public float tireFrictionChange_TC_Off;
        private float originalTire;
        private float originalTireBalance;
        private float originalBrakeBalance;
        private float originalSteeringLimit;

        [Header("Steering Limits")]
        [Range(0f, 90f)]
        public float steeringLimit_ESP_On;

        [Range(0f, 90f)]
        public float steeringLimit_ESP_Off;
        private bool ESP_state;
        private CarParticles carParticles;

        private float turningCount;
        private bool pauseWheelForces = false;

        /// <summary>
        /// Sets the flag that OnCollisionStay reads to add the extra loop pull; ExitLoop clears it.
        /// </summary>
        public void EnterLooop() { InsideLoop = true; }
        public void ExitLoop() { InsideLoop = false; }

        /// <summary>
        /// Captures the tuned values that FixedUpdate restores when traction control is on but
        /// brakes are released. Unity runs Start before the first FixedUpdate, so these are set
        /// before they are read. The handling bias is stored times 100 and divided by 100 again
        /// wherever it is reused.
        /// </summary>
        protected virtual void Start()
        {
            originalSteeringLimit = steeringLimit;

            originalTire = rearWheelsTireFriction;
            originalTireBalance = rearToFrontTireFriction;
            originalBrakeBalance = frontToRearBrakeFriction;

            carParticles = GetComponentInChildren<CarParticles>();

            tractionControlRatioOriginalValue = tractionControlRatio;

            handlingBiasOriginalValue = handlingBias * 100f;
            maxBrakeForceOriginalValue = maxBrakeForce;
            maxDriveSlipOriginalValue = maxDriveSlip;
        }
        protected override void FixedUpdate()
        {
            base.FixedUpdate();

            // Cleared after base.FixedUpdate and before AntiPitchCustom counts grounded wheels, so
            // the total covers only this step.
            numWheelsGrounded = 0;

            if(!isGrounded){
                // Accumulates only while the base grounded flag is false. AntiPitchCustom compares
                // it against 0.1 s.
                airTimeAntiRoll += Time.deltaTime;
            }else{
                airTimeAntiRoll = 0;
            }

            if(brakesApplied && tractionControlEnabled) {

                maxBrakeForce = maxBrakeForceOriginalValue + brakeForceChange;
                maxDriveSlip = maxDriveSlipOriginalValue + maxDriveSlipChange;

                rearWheelsTireFriction = originalTire - tireFrictionChange_TC_Off;
                // The same tireBalanceSum is added to both the tire and brake balance.
                rearToFrontTireFriction = originalTireBalance + tireBalanceSum;
                frontToRearBrakeFriction = originalBrakeBalance + tireBalanceSum;

                if(changeBrakeBalanceWhileHandBrake) {
                    // Distance of the tire balance from an even split. For example, a balance of
                    // 0.7 gives 0.2, and a helper of 10 then gives 10 + 10 * 0.2 = 12.
                    float diffRange = Mathf.Abs(rearToFrontTireFriction - .5f);
                    // Keeps its last value between steps and starts at 0, so the push below uses 0
                    // until this branch has run once.
                    handBrakeTurnIncrement = handbrakeTurnMagnitudeHelper + (handbrakeTurnMagnitudeHelper * diffRange);
                }

                // Adds one before clamping, so any ratio of zero or more ends up at 1.
                tractionControlRatio = Mathf.Clamp(1 + tractionControlRatio, 0f, 1f);
                handlingBias = Mathf.Clamp01(handlingBiasOriginalValue / 100f + handlingBiasChange_TC_Off);

            }
            else if(tractionControlEnabled)
            {
                maxBrakeForce = maxBrakeForceOriginalValue;
                maxDriveSlip = maxDriveSlipOriginalValue;

                rearWheelsTireFriction = originalTire;
                rearToFrontTireFriction = originalTireBalance;
                frontToRearBrakeFriction = originalBrakeBalance;

                tractionControlRatio = tractionControlRatioOriginalValue;
                handlingBias = handlingBiasOriginalValue / 100f;
            }

            // Gives a forward push while braking above topSpeedHelp with the smoothed steering
            // below -0.2. With a helper of 10 and an increment of 12, the extra term is 120, added
            // to speed / 5.
            if (brakesApplied && speed > topSpeedHelp && turningCount < -.2f){
                float mult = (topSpeed / 450 * multiplierHelp);
                rigid.AddRelativeForce(Vector3.forward * ((speed / 5 + handBrakeTurnIncrement * handbrakeTurnMagnitudeHelper) * mult));
            }else if (!brakesApplied && speed > topSpeedHelp && Mathf.Abs(turningCount) > .1f){
                float mult = (topSpeed / 450 * multiplierHelp);

                 // Without brakes, steering of either sign past 0.1 adds a push that grows with
                 // its square raised to the power 0.8. For example, turningCount 0.5 gives
                 // 0.25^0.8 ≈ 0.33, times 500 ≈ 165; at speed 50 with mult 1, the force is 10 +
                 // 165 = 175.
                 rigid.AddRelativeForce(Vector3.forward * (((speed / 5) + Mathf.Pow((turningCount * turningCount), .8f) * 500) * mult));
            }

            // Inside FixedUpdate, Time.deltaTime equals the fixed step. With a 0.02 s step, the
            // smoothed value moves 6% of the way toward the raw horizontal input each step.
            turningCount = Mathf.Lerp(turningCount, Input.GetAxis("Horizontal"), Time.deltaTime * 3);

            AntiPitchCustom();
        }


        protected virtual void AntiPitchCustom()
        {

            // Updates the stored body rotation and records this step's change in the base fields.
            Quaternion deltaRotation = Quaternion.Inverse(prevBodyRotation) * transform.rotation;
            prevBodyRotation = transform.rotation;
            deltaRot = deltaRotation;



            // Find the relation between the current rotation the object had, and its previous rotation.
            var diffRotation = Quaternion.Inverse(prevRotation) * transform.rotation;

            foreach (WheelData wheel in wheelData)
            {
                if (wheel.isGrounded)
                    numWheelsGrounded += 1;
            }

            if (numWheelsGrounded >= 1)
            {

                // With a wheel down and less than 0.1 s of airtime, the full corrective torque
                // applies. It pushes against the x and z parts of the rotation change, scaled by 1
                // - w, so it is zero when there is no rotation. For example, w = 0.99 gives 0.01 *
                // antiPitchValue * 100 = antiPitchValue.
                if (airTimeAntiRoll < .1f){
                    localRigidbody.AddTorque (-new Vector3 (diffRotation.x, 0, diffRotation.z) * ((1-diffRotation.w) * antiPitchValue * 100f), ForceMode.Force);
                }else{
                    // After longer airtime, the torque drops to 5% and a downward force scaled by
                    // mass and rampFriction is added instead.
                    localRigidbody.AddTorque(-new Vector3(diffRotation.x, 0, diffRotation.z) * ((1-diffRotation.w) * antiPitchValue * 100f * ((.05f))), ForceMode.Force);
                    localRigidbody.AddForce (Vector3.down * ((1 - diffRotation.w) * antiPitchValue/20 * rampFriction * localRigidbody.mass * 5), ForceMode.Force);

                    for (int i = 0; i < wheelData.Length; i++)
                    {
                        WheelData wd = wheelData[i];
                        
                        // Multiplies each wheel's extension again on every step this branch runs,
                        // so the effect compounds. A factor of 1.1 over three steps gives about
                        // 1.33 times the length.
                        wd.extensionLength *= suspensionCompresionBoostFactor;
                    }
                }
                // Pow of |z| to the power -0.5 is infinite at zero, so the guard skips the torque
                // then. Otherwise the roll torque grows with the square of the y spin and falls
                // with the square root of the z spin.
                if (localRigidbody.angularVelocity.z != 0f)
                localRigidbody.AddRelativeTorque(Vector3.forward * localRigidbody.angularVelocity.y * localRigidbody.angularVelocity.y * Mathf.Pow(Mathf.Pow(localRigidbody.angularVelocity.z * localRigidbody.angularVelocity.z, .5f), -.5f) * ((1 - diffRotation.w) * antiPitchValue/20 * rampFriction/2 * localRigidbody.mass * 5), ForceMode.Force);
            }

        }

        protected override void OnCollisionEnter(Collision collision){
            base.OnCollisionEnter(collision);
        }

        protected override void OnCollisionStay(Collision collision){

            // Pulls toward localBounds with a force falling off with distance to the power 2.1. At
            // distance 10, 10^2.1 ≈ 126, so 300000 / 126 ≈ 2380. When both flags are set, this
            // branch and the InsideLoop block below both apply.
            if (useSeatPositions && InsideLoop){

                // Fake gravity to keep the cars on the wall
                rigid.AddTorque(-Vector3.Cross(transform.up, localBounds.transform.position - transform.position) * 400);

                // apply gravitational force to the vehicle to keep it centered on the wall
                rigid.AddForce((localBounds.transform.position - transform.position).normalized * 5000000 / Mathf.Pow(Vector3.Distance(transform.position, localBounds.transform.position), 2.1f));

            } else if (useSeatPositions){

                // Fake gravity to keep the cars on the wall
                rigid.AddTorque(-Vector3.Cross(transform.up, localBounds.transform.position - transform.position) * 100000);

                // apply gravitational force to the vehicle to keep it centered on the wall
                rigid.AddForce((localBounds.transform.position - transform.position).normalized * 300000 / Mathf.Pow(Vector3.Distance(transform.position, localBounds.transform.position), 2.1f));

            }

            // The torque scales with speed / topSpeed and with mass relative to 600. The Lerp
            // factor is world velocity.z / 2, clamped to 0..1, so the pull is about 20.8 million
            // at zero velocity.z and vanishes at 2 or more.
            if(InsideLoop) {

                // Fake gravity to keep the cars on the wall
                rigid.AddTorque(-Vector3.Cross(transform.up, localBounds.transform.position - transform.position) * ((speed / topSpeed) * 4050) * localRigidbody.mass/600, ForceMode.Force);

                // apply gravitational force to the vehicle to keep it centered on the wall
                rigid.AddForce((localBounds.transform.position - transform.position).normalized * (Mathf.Lerp(50000000 / 2.4f, 0, localRigidbody.velocity.z / 2) * localRigidbody.mass/600) / Mathf.Pow(Vector3.Distance(transform.position, localBounds.transform.position), 2.5f), ForceMode.Force);

            }

            base.OnCollisionStay(collision);
        }

        /// <summary>
        /// Reports the car as not grounded whenever any contact ends, if a CarParticles child was
        /// found.
        /// </summary>
        protected void OnCollisionExit(Collision collision){
            if (carParticles)
            carParticles.Grounded(false);
        }

        /// <summary>
        /// While paused, wheels apply no tire forces from the base class.
        /// </summary>
        protected override void ApplyTireForces(WheelData wd)
        {
            if (pauseWheelForces == false)
                base.ApplyTireForces(wd);

        }

        public void PauseWheelForces()
        {
            // Toggles rather than sets, so a second call resumes tire forces.
            pauseWheelForces = !pauseWheelForces;
        }

        protected virtual void AdjustRollingResistance()
        {
        }

        /// <summary>
        /// Links the forward rolling-resistance flags to traction control and resets the ratio
        /// altered during braking.
        /// </summary>
        public void Set_TractionControl(bool activate)
        {
            forwardRollingResistance = activate;
            forwardRollingResistanceApplied = activate;

            tractionControlEnabled = activate;
            tractionControlRatio = tractionControlRatioOriginalValue;
        }
        /// <summary>
        /// Links the side rolling-resistance flags to ESP and selects the matching steering limit.
        /// </summary>
        public void Set_ESP(bool activate)
        {
            sideRollingResistance = activate;
            sideRollingResistanceApplied = activate;

            ESP_state = activate;
            steeringLimit = ESP_state == true ? steeringLimit_ESP_On : steeringLimit_ESP_Off;
        }

        /// <summary>
        /// Maps the switch to JetPackPower, 1 when on and 0 when off.
        /// </summary>
        public void Set_ABS(bool activate)
        {
            JetPackPower = activate ? 1 : 0;
        }
    }
}
