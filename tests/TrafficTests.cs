/*
 * Tests for traffic cars. They cover the AI input's basic and precision physics modes, switching
 * between the modes and reading forward speed, the paint pool, the car's sounds, the sudden-brake
 * trigger and its recommended distance, the container-created broadcast, and the life guard that
 * returns lost cars. Car and Audio build their components as a prefab holds them, filling fields
 * through Place's callback. Collisions and trigger entries are delivered with SendMessage, and
 * Host.Frames advances time for the tests that wait.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests : World
{
    /// <summary>
    /// Expected steer angles are written in degrees times this factor, to compare with the radian
    /// values the code stores.
    /// </summary>
    private const float Rad = Mathf.Deg2Rad;

    private static GameObject Child(GameObject parent, string name, Vector3 at = default)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = at;
        return go;
    }

    /// <summary>
    /// Materials without a shader, carrying only a name, since the paint test compares names and
    /// instances only.
    /// </summary>
    private static Material Paint(string name) => new Material((Shader)null) { name = name };

    // A traffic car as its prefab holds it: wheels 0/1 driven, 2/3 steered, each collider with its motor child.
    private static AIMInputGetTrafficAILow Car(System.Action<AIMInputGetTrafficAILow> fields = null)
    {
        return Place<AIMInputGetTrafficAILow>("TrafficCar", ai =>
        {
            GameObject car = ai.gameObject;
            car.AddComponent<Rigidbody>();
            car.AddComponent<TSTrafficAI>().maxMPH = 100f;
            ai.COM = Child(car, "COM", new Vector3(0f, -0.3f, 0f)).transform;
            ai.wheels = new List<AxesSimplePhysicsCarWheel>();
            for (int i = 0; i < 4; i++)
            {
                // Even indices sit on the left (x -1) and odd ones on the right. Wheels 0 and 1
                // are at the rear (z -1.5) and 2 and 3 at the front, so the rear pair drives and
                // the front pair steers.
                GameObject col = Child(car, "Collider" + i, new Vector3(i % 2 == 0 ? -1f : 1f, 0f, i < 2 ? -1.5f : 1.5f));
                // The test expects each wheel's trueMotor to be this first child of its collider.
                Child(col, "Motor" + i);
                ai.wheels.Add(new AxesSimplePhysicsCarWheel { colliderWheel = col.AddComponent<WheelCollider>(), visualWheel = Child(car, "Wheel" + i).transform });
            }
            ai.tractorWheels = new[] { ai.wheels[0].colliderWheel, ai.wheels[1].colliderWheel };
            ai.steeringWheels = new[] { ai.wheels[2].colliderWheel, ai.wheels[3].colliderWheel };
            ai.turnLeftLight = Child(car, "TurnLeft");
            ai.turnRightLight = Child(car, "TurnRight");
            // The impulse 500 and linear speed 50 are the two motor torques the basic-mode test
            // expects, before and after the push-off.
            ai.initialImpulseMagnitude = 500f;
            ai.basicPhysicsLinearSpeed = 50f;
            ai.basicPhysicsTurningSpeed = 0.5f;
            fields?.Invoke(ai);
        });
    }

    [Fact]
    public void BasicModePushesOffThenHoldsItsSpeedSignalsAndHoldsTheStoppedCar()
    {
        AIMInputGetTrafficAILow ai = Car(a => a.basicPhysics = true);
        var body = ai.GetComponent<Rigidbody>();
        var far = new Vector3(0f, 0f, 100f);
        // COM's local position is expected to become the rigidbody's centre of mass.
        Assert.Equal(new Vector3(0f, -0.3f, 0f), body.centerOfMass);
        Assert.Same(ai.wheels[1].colliderWheel.transform.GetChild(0), ai.wheels[1].trueMotor);

        // The first update with a far target is the push-off, setting the driven wheels to the
        // impulse torque of 500.
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, far);
        Assert.All(ai.tractorWheels, w => Assert.Equal(500f, w.motorTorque));
        // A near target 5 ahead ends the push-off, so back at a far target the torque is the
        // linear speed of 50.
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, new Vector3(0f, 0f, 5f));
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, far);
        Assert.All(ai.tractorWheels, w => Assert.Equal(50f, w.motorTorque));
        // At 20 the motor is expected off, with torque 0.
        body.velocity = new Vector3(0f, 0f, 20f);
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, far);
        Assert.All(ai.tractorWheels, w => Assert.Equal(0f, w.motorTorque));

        // A large right turn: 30 % of the angle on the steered wheels, the right signal blinking.
        ai.OnAIUpdate(0.8f, 0f, 0.5f, 0f, false, far);
        // 0.8 × 300 × 0.3 = 72 degrees, stored as 72 × Deg2Rad ≈ 1.257. A positive steer lights
        // only the right signal.
        Assert.Equal(0.8f * 300f * 0.3f * Rad, ai.steeringWheels[0].steerAngle, 4);
        Assert.True(ai.turnRightLight.activeSelf);
        Assert.False(ai.turnLeftLight.activeSelf);
        // A crashed car steers with 0.03 in place of 0.3: -0.8 × 300 × 0.03 = -7.2 degrees. A
        // negative steer lights the left signal.
        ai.crashed = true;
        ai.OnAIUpdate(-0.8f, 0f, 0.5f, 0f, false, far);
        Assert.Equal(-0.8f * 300f * 0.03f * Rad, ai.steeringWheels[1].steerAngle, 4);
        Assert.True(ai.turnLeftLight.activeSelf);

        // Stopped, no throttle, straight: the driven wheels hold the car (the slip made this unreachable).
        body.velocity = Vector3.zero;
        // At zero speed, zero throttle and no steer, the driven wheels get brake torque 100 and
        // both signals go off. Any throttle then releases the brake.
        ai.OnAIUpdate(0f, 0f, 0f, 0f, false, far);
        Assert.All(ai.tractorWheels, w => Assert.Equal(100f, w.brakeTorque));
        Assert.False(ai.turnLeftLight.activeSelf || ai.turnRightLight.activeSelf);
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, far);
        Assert.All(ai.tractorWheels, w => Assert.Equal(0f, w.brakeTorque));
    }

    [Fact]
    public void PrecisionModeCutsTheMotorOverTenPercentAcceleratesOnThrottleAndSteersToTheTarget()
    {
        AIMInputGetTrafficAILow ai = Car();
        var traffic = ai.GetComponent<TSTrafficAI>();
        traffic.currentMPH = 50f;
        // A leftover 99 torque on one wheel at 50 MPH, before a frame, which the next update must
        // overwrite.
        ai.tractorWheels[0].motorTorque = 99f;
        Host.Frame();

        // With 0.5 as the second argument at 50 MPH, every wheel's motor torque is cut to 0. The
        // steer points at the target 10 right and 10 ahead: 45 degrees.
        ai.OnAIUpdate(0f, 0.5f, 0.7f, 10f, false, new Vector3(10f, 0f, 10f));
        Assert.All(ai.wheels, w => Assert.Equal(0f, w.colliderWheel.motorTorque));
        Assert.All(ai.steeringWheels, w => Assert.Equal(45f, w.steerAngle, 4));
        // The visual wheel is placed at its collider's world pose.
        ai.steeringWheels[0].GetWorldPose(out Vector3 pose, out _);
        Assert.Equal(pose, ai.wheels[2].visualWheel.position);

        Host.Frame();
        // With the second argument 0 and throttle 0.7, the torque is 1.4. A target at the car's
        // own origin leaves the 45-degree steer in place.
        ai.OnAIUpdate(0f, 0f, 0.7f, 10f, false, Vector3.zero);
        Assert.All(ai.tractorWheels, w => Assert.Equal(1.4f, w.motorTorque, 4));
        Assert.Equal(45f, ai.steeringWheels[1].steerAngle, 4);

        // Slow: no motor cut, and the brake band under 10 % is no brake.
        traffic.currentMPH = 5f;
        // At 5 MPH with the flag true and a target to the left, the torque stays 1.4, no wheel
        // brakes, and the steer is expected still at 45.
        Host.Frame();
        ai.OnAIUpdate(0f, 0f, 0.7f, 10f, true, new Vector3(-10f, 0f, 10f));
        Assert.All(ai.tractorWheels, w => Assert.Equal(1.4f, w.motorTorque, 4));
        Assert.All(ai.wheels, w => Assert.Equal(0f, w.colliderWheel.brakeTorque));
        Assert.Equal(45f, ai.steeringWheels[1].steerAngle, 4);
    }

    [Fact]
    public void ModeSwitchTogglesTheWheelCollidersAndRestartsTheImpulseAndReverseIsRemoved()
    {
        AIMInputGetTrafficAILow ai = Car(a => a.basicPhysics = true);
        var body = ai.GetComponent<Rigidbody>();
        // An update runs before the switch, so the later 500 shows that the switch restarted the
        // impulse.
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, Vector3.zero);

        // Switching in with the second flag turns the colliders off and gives the body forward and
        // upward velocity.
        ai.ChangeToBasicPhysics(true, true);
        Assert.All(ai.wheels, w => Assert.False(w.colliderWheel.enabled));
        Assert.True(body.velocity.z > 0f && body.velocity.y > 0f);
        ai.OnAIUpdate(0f, 0f, 0.5f, 0f, false, new Vector3(0f, 0f, 100f));
        Assert.All(ai.tractorWheels, w => Assert.Equal(500f, w.motorTorque));
        ai.ChangeToBasicPhysics(false);
        Assert.All(ai.wheels, w => Assert.True(w.colliderWheel.enabled));
        Assert.False(ai.basicPhysics);
        // A moving car keeps its speed, nudged.
        body.velocity = new Vector3(0f, 0f, 10f);
        // A car already moving at 10 switches in with its forward speed raised above 10.
        ai.ChangeToBasicPhysics(true);
        Assert.True(body.velocity.z > 10f);

        // A yaw of 90 makes world +x the car's forward. Velocity (-5, 0, 2) is backward along x,
        // so speed reads 0 and the x part is removed, leaving (0, 0, 2).
        ai.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        body.velocity = new Vector3(-5f, 0f, 2f);
        ai.UpdateCarSpeed(out float speed);
        Assert.Equal(0f, speed);
        Assert.True((body.velocity - new Vector3(0f, 0f, 2f)).magnitude < 1e-4f);
        // 20 straight forward reads as 0.012.
        body.velocity = new Vector3(20f, 0f, 0f);
        ai.UpdateCarSpeed(out speed);
        Assert.Equal(0.012f, speed, 5);
    }

    [Fact]
    public void PaintChangesOnlyTheTrafficPaintToAPoolMaterialAndEachTypeHasItsPalette()
    {
        Material red = Paint("red"), blue = Paint("blue"), truck = Paint("truck");
        TrafficCarPaintsPool pool = Place<TrafficCarPaintsPool>("Paints", p =>
        {
            // The traffic pool holds red and blue. By type, berlina lists red only, ban is empty
            // and truck has one entry.
            p.poolOfMaterialsForTrafficVehicles = new[] { red, blue };
            p.berlinaCarMaterials = new[] { red };
            p.banCarMaterials = new Material[0];
            p.truckCarMaterials = new[] { truck };
        });
        // The prefab lists no renderers, so Start takes the car's own.
        PaintTrafficCar painter = Place<PaintTrafficCar>("Car", p =>
        {
            // Only the renderer whose material is named traffic_paint is repainted; the glass
            // keeps its own.
            Child(p.gameObject, "Body").AddComponent<MeshRenderer>().material = Paint("traffic_paint");
            Child(p.gameObject, "Glass").AddComponent<MeshRenderer>().material = Paint("glass");
        });
        Host.Frame();

        painter.ApplyPaintToTrafficCar();
        Assert.Contains(painter.selectedMaterial, new[] { red, blue });
        // Reading Renderer.material returns an instance, hence the " (Instance)" suffix in both
        // expected names.
        Assert.Equal(painter.selectedMaterial.name + " (Instance)", painter.transform.Find("Body").GetComponent<Renderer>().material.name);
        Assert.Equal("glass (Instance)", painter.transform.Find("Glass").GetComponent<Renderer>().material.name);

        // The one-entry berlina palette returns red. Null is expected for truck despite its entry,
        // and for the empty ban list.
        Assert.Same(red, pool.GetRandomTrafficCarPaint(TrafficCarType.berlina));
        Assert.Null(pool.GetRandomTrafficCarPaint(TrafficCarType.truck));
        Assert.Null(pool.GetRandomTrafficCarPaint(TrafficCarType.ban));
    }

    private static TrafficCarAudioManager Audio()
    {
        return Place<TrafficCarAudioManager>("CarAudio", a =>
        {
            // One AudioSource per sound, so each sound can play or stop on its own.
            AudioSource Source() => a.gameObject.AddComponent<AudioSource>();
            a.motorAudioSource = Source();
            a.brakeAudioSource = Source();
            a.collisionAudioSource = Source();
            a.wheelAudioSource = Source();
            a.hornAudioSource = Source();
            a.collisionClips = new[] { new AudioClip { name = "hit1" }, new AudioClip { name = "hit2" } };
            a.minCollisionVolume = 0.2f;
            a.maxCollisionVolume = 1f;
            a.minCollisionMagnitude = 0.3f;
            a.motorIdleClip = new AudioClip { name = "idle" };
            a.motorAccellClip = new AudioClip { name = "accel" };
            a.idleThreshold = 0.6f;
            a.MinMotorPitch = 1f;
            a.MaxMotorPitch = 2f;
            a.brakeClip = new AudioClip { name = "brake" };
            a.brakeThreshold = 0.5f;
            a.minimumSpeedForBrakeSound = 1f;
            a.MinBrakeVolume = 0.5f;
            a.MaxBrakeVolume = 1f;
            // The collision detection component passes collisions to this manager, which is how an
            // OnCollisionEnter sent to the object reaches the audio.
            a.gameObject.AddComponent<TrafficCarCollisionDetection>().audioManager = a;
        });
    }

    [Fact]
    public void ACollisionOverTheMinimumPlaysAListedClipAtTheLerpedVolume()
    {
        TrafficCarAudioManager audio = Audio();
        AudioSource source = audio.collisionAudioSource;

        // |(0, 0.1, 0.2)| ≈ 0.224 is under the 0.3 minimum, so no clip is set. |(0, 0.3, 0.4)| =
        // 0.5 plays a listed clip at 0.2 + (1 − 0.2) × 0.5 = 0.6, with pitch within 0.05 of 1.
        audio.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0f, 0.1f, 0.2f) });
        Assert.Null(source.clip);

        audio.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0f, 0.3f, 0.4f) });
        Assert.Contains(source.clip, audio.collisionClips);
        Assert.Equal(0.6f, source.volume, 4);
        Assert.InRange(source.pitch, 0.95f, 1.05f);
    }

    [Fact]
    public void EngineBrakeAndHornSoundsPlayAndMuteStopsThem()
    {
        TrafficCarAudioManager audio = Audio();

        // An input of 1 picks the accelerate clip, looping at the maximum pitch of 2. An input of
        // -1, under the 0.6 idle threshold, picks idle at the minimum pitch of 1. Returning to 1
        // switches the clip back.
        audio.ReproduceMotorSound(1f);
        Assert.Equal("accel", audio.motorAudioSource.clip.name);
        Assert.True(audio.motorAudioSource.isPlaying && audio.motorAudioSource.loop);
        Assert.Equal(2f, audio.motorAudioSource.pitch);
        audio.ReproduceMotorSound(-1f);
        Assert.Equal("idle", audio.motorAudioSource.clip.name);
        Assert.Equal(1f, audio.motorAudioSource.pitch);
        audio.ReproduceMotorSound(1f);
        Assert.Equal("accel", audio.motorAudioSource.clip.name);

        // Brake 0.2 at speed 10 gives volume 0.5 + (1 − 0.5) × 0.2 = 0.6. At speed 0.5, under the
        // minimum of 1, the sound stops.
        audio.ReproduceBrakeSound(0.2f, 10f);
        Assert.Equal("brake", audio.brakeAudioSource.clip.name);
        Assert.Equal(0.6f, audio.brakeAudioSource.volume, 4);
        Assert.True(audio.brakeAudioSource.isPlaying);
        audio.ReproduceBrakeSound(0.2f, 0.5f);
        Assert.False(audio.brakeAudioSource.isPlaying);

        audio.ReproduceHornSound(true);
        // A brake of 1, over the 0.5 threshold, plays even at speed 0.
        audio.ReproduceBrakeSound(1f, 0f);
        Assert.True(audio.hornAudioSource.isPlaying && audio.brakeAudioSource.isPlaying);
        audio.MuteAll(true);
        Assert.False(audio.hornAudioSource.isPlaying || audio.brakeAudioSource.isPlaying || audio.motorAudioSource.isPlaying);
        // Without a horn, mute still stops the engine.
        audio.hornAudioSource = null;
        // With no horn source, muting still stops the engine.
        audio.ReproduceMotorSound(1f);
        audio.MuteAll(true);
        Assert.False(audio.motorAudioSource.isPlaying);
    }

    [Fact]
    public void SuddenBrakeStopsThePointCarWaitsAndDrivesOnOnlyForAnotherMovingCar()
    {
        // The point car sits on CAR_LAYER, and its own collider is the first one sent to the
        // trigger.
        int carLayer = LayerMask.NameToLayer("CAR_LAYER");
        var pointCar = new GameObject("PointCar") { layer = carLayer };
        pointCar.AddComponent<Rigidbody>();
        var own = pointCar.AddComponent<CapsuleCollider>();
        TrafficCarPhysicsPro physics = pointCar.AddComponent<TrafficCarPhysicsPro>();
        physics.currentVelocity = 8f;
        physics.throttle = 0.5f;
        TSEventTriggerSuddenBrake trigger = Place<TSEventTriggerSuddenBrake>("Trigger", t => { t.stopTime = 1f; t.pointCarReference = pointCar; });
        Collider Other(int layer, bool kinematic)
        {
            var go = new GameObject("Other") { layer = layer };
            go.AddComponent<Rigidbody>().isKinematic = kinematic;
            return go.AddComponent<CapsuleCollider>();
        }

        // Three entries are ignored: the point car itself, a body on layer 0 and a kinematic car.
        // Forty frames later the throttle is still 0.5.
        trigger.SendMessage("OnTriggerEnter", own);
        trigger.SendMessage("OnTriggerEnter", Other(0, false));
        trigger.SendMessage("OnTriggerEnter", Other(carLayer, true));
        Host.Frames(40);
        Assert.Equal(0.5f, physics.throttle);

        // A moving car on the car layer drops the throttle to 0, and the trigger holds it there
        // even when it is set to 0.3.
        trigger.SendMessage("OnTriggerEnter", Other(carLayer, false));
        Assert.Equal(0f, physics.throttle);
        physics.throttle = 0.3f;
        Host.Frames(5);
        Assert.Equal(0f, physics.throttle);
        // The wait counts from the stop: 20 frames after velocity reaches 0 the throttle is still
        // 0, and after 20 more it is 1 with stopTime 1.
        physics.currentVelocity = 0f;
        Host.Frames(20);
        Assert.Equal(0f, physics.throttle);
        Host.Frames(20);
        Assert.Equal(1f, physics.throttle);
    }

    [Fact]
    public void SuddenBrakeRecommendsTheStoppingDistanceWithAFloorOfTwenty()
    {
        var next = new TSEventTrigger.HeuristicPoint { forwardVelocity = 6f };
        var point = new TSEventTrigger.HeuristicPoint { forwardVelocity = 8f };
        TSEventTriggerSuddenBrake trigger = Place<TSEventTriggerSuddenBrake>("Trigger", t => { t.heuristicPoint = point; t.nextHeuristicPoint = next; t.stopTime = 1f; });

        // With forward velocity 8 and stopTime 1 the result is the floor of 20. stopTime 2 gives
        // 24, and adding the next point to the point's routes gives 28.
        trigger.InitializeMe();
        Assert.Equal(20f, trigger.recommendedDistance);
        trigger.stopTime = 2f;
        trigger.InitializeMe();
        Assert.Equal(24f, trigger.recommendedDistance);
        point.routes.Add(next);
        trigger.InitializeMe();
        Assert.Equal(28f, trigger.recommendedDistance);
    }

    private class ContainerListener : MonoBehaviour
    {
        /// <summary>
        /// heard stays null unless OnCreated is called.
        /// </summary>
        public GameObject heard;
        public void OnCreated(GameObject container) => heard = container;
    }

    [Fact]
    public void ContainerBroadcastSkipsADestroyedSubscriber()
    {
        ContainerListener alive = new GameObject("A").AddComponent<ContainerListener>();
        ContainerListener gone = new GameObject("B").AddComponent<ContainerListener>();
        TrafficComunicationEvents.OnTrafficContainerCreated += alive.OnCreated;
        TrafficComunicationEvents.OnTrafficContainerCreated += gone.OnCreated;
        try
        {
            // Only the component is destroyed; its handler is still on the static event when the
            // broadcast runs.
            Object.DestroyImmediate(gone);
            var container = new GameObject("Container");
            TrafficComunicationEvents.LaunchOnTrafficContainerCreated(container);
            Assert.Same(container, alive.heard);
            // The cast to object makes Assert.Null check the field's reference itself rather than
            // Unity's null equality.
            Assert.Null((object)gone.heard);
        }
        finally
        {
            // The event is static, so both handlers are removed in finally to keep later tests
            // unaffected.
            TrafficComunicationEvents.OnTrafficContainerCreated -= alive.OnCreated;
            TrafficComunicationEvents.OnTrafficContainerCreated -= gone.OnCreated;
        }
    }

    [Fact]
    public void LifeGuardPutsALostAICarAboveTheNearestPointAndRestartsItsAI()
    {
        Transform Point(string name, Vector3 at, float yaw)
        {
            var t = new GameObject(name).transform;
            t.SetPositionAndRotation(at, Quaternion.Euler(0f, yaw, 0f));
            return t;
        }
        LifeGuard guard = Place<LifeGuard>("Guard", g =>
        {
            // City is at the origin facing 0°, airport 100 along x facing 90°, and forest 100
            // along z facing 180°.
            g.cityPoint = Point("City", Vector3.zero, 0f);
            g.airportPoint = Point("Airport", new Vector3(100f, 0f, 0f), 90f);
            g.forestPoint = Point("Forest", new Vector3(0f, 0f, 100f), 180f);
        });
        Collider Car(int layer)
        {
            var go = new GameObject("AICar") { layer = layer };
            // From (90, -50, 10) the airport point is about 14 away across the ground, against
            // about 91 and 127 for the others, so it is the nearest.
            go.transform.position = new Vector3(90f, -50f, 10f);
            go.AddComponent<Rigidbody>().velocity = new Vector3(0f, -9f, 3f);
            go.AddComponent<AICarController>();
            return go.AddComponent<CapsuleCollider>();
        }
        // The guard acts on the layer-14 car and leaves the layer-0 car where it is.
        Collider lost = Car(14), other = Car(0);

        guard.SendMessage("OnTriggerEnter", lost);
        guard.SendMessage("OnTriggerEnter", other);
        var ai = lost.GetComponent<AICarController>();
        Assert.Equal(Vector3.zero, lost.GetComponent<Rigidbody>().velocity);
        Assert.False(ai.enabled);
        // The lost car is placed 1 above the nearest point with that point's yaw, its velocity
        // cleared and its AI off. The AI is still off after 25 frames and back on after 35.
        Assert.Equal(new Vector3(100f, 1f, 0f), lost.transform.position);
        Assert.Equal(90f, lost.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(90f, -50f, 10f), other.transform.position);
        Assert.True(other.GetComponent<AICarController>().enabled);
        Host.Frames(25);
        Assert.False(ai.enabled);
        Host.Frames(10);
        Assert.True(ai.enabled);

        var errors = new List<string>();
        Application.LogCallback collect = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += collect;
        // A guard whose city and airport share one point and that has no forest point logs one
        // error on its first frame, caught through the log callback.
        Place<LifeGuard>("Broken", g => { g.cityPoint = g.airportPoint = guard.cityPoint; });
        Host.Frame();
        Application.logMessageReceived -= collect;
        Assert.Equal(new[] { "NullReference on Broken" }, errors);
    }
}
