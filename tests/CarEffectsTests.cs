/*
 * Drives the car's visual effects and its crashable props frame by frame, checking the state they
 * leave after each step. The subjects are tire smoke and bodywork tint on a spawned car, impact
 * sparks, props that freeze and return, crash groups, a spinning prop, wheel visuals and the brake
 * calliper, the brake light, the shadow projector, editor gizmos, the spawn guard and lighting
 * zones. The constructor clears the static crash event and names layers 8 and 9, which Car and the
 * prop tests depend on. Child and Car build the small object trees each test needs.
 */
using System.Collections.Generic;
using EVP;
using UnityEngine;
using Xunit;

public class CarEffectsTests : World
{
    public CarEffectsTests()
    {
        // The crash event is static, so handlers left by an earlier test are dropped before each
        // test subscribes its own.
        AIM_CrashableObject_ConnectedParent.CrashableTriggered = null;
        Host.SetLayerName(8, "Player");
        Host.SetLayerName(9, "Crashable");
    }

    /// <summary>
    /// Creates a named child of parent at the given local offset and returns the component added to
    /// that child.
    /// </summary>
    private static T Child<T>(Component parent, string name, Vector3 localPosition = default) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = localPosition;
        return go.AddComponent<T>();
    }

    private static GameObject Car(Vector3 position)
    {
        // Layer 8 is named Player in the constructor, so props that listen on Player treat this
        // object as the car; the collider lets it enter triggers.
        var car = new GameObject("car") { layer = 8 };
        car.transform.position = position;
        car.AddComponent<Collider>();
        return car;
    }

    [Fact]
    public void EachSpawnedCarSmokesFromASkiddingWheelAndTintsTheBodyworkWithItsPaint()
    {
        DrivingTests.Managers();
        ActionPhaseLogic actionPhase = DrivingTests.ActionPhase();
        AIM_TireSmoke smoke = actionPhase.aim_TireSmoke;
        // The smoke limits are all fixed here so that the particle counts and timers asserted
        // below come out exact.
        smoke.timeBetweenParticles = 0.01f;
        smoke.maxLifetime = 2f;
        smoke.maxParticleSize = 1f;
        smoke.maxSlipForSmoke = 1f;
        smoke.maxTimeSkidingForSmoke = 1f;
        // Nothing throws before the first car comes, nor as it comes.
        var thrown = new List<string>();
        Application.LogCallback collect = (text, stack, type) => { if (type == LogType.Exception) thrown.Add(text); };
        Application.logMessageReceived += collect;
        // Only exceptions logged while the first car spawns are gathered, and the handler is
        // detached right after.
        VehicleController vehicle = DrivingTests.Spawned(actionPhase).vehicleController;
        Application.logMessageReceived -= collect;
        Assert.Empty(thrown);
        ParticleSystem particles = smoke.GetComponent<ParticleSystem>();
        // The smoke's particle pool is capped at 30.
        Assert.Equal(30, particles.main.maxParticles);
        Host.Frame();
        // One frame with no wheel on the ground yet emits nothing.
        Assert.Equal(0, particles.particleCount);
        // The bodywork particles take the spawned car's paint, red here.
        Assert.Equal(Color.red, actionPhase.car_Particles.bodyworkParticles.particles.main.startColor.color);

        // The physics asset reports one wheel sliding sideways on the ground, another rolling.
        vehicle.enabled = false;
        // Wheel 0 has skidmark density 1 and wheel 1 has none; both press on the same ground with
        // force 3000.
        var ground = new GameObject("ground").AddComponent<Collider>();
        vehicle.wheelStates[0] = new WheelState { Hit = new WheelHit { collider = ground, point = new Vector3(-1f, -0.5f, 1.5f), force = 3000f }, skidmarkDensity = 1f };
        vehicle.wheelStates[1] = new WheelState { Hit = new WheelHit { collider = ground, point = new Vector3(1f, -0.5f, 1.5f), force = 3000f } };
        Host.Frame();
        // All ten particles come from wheel 0, whose timer resets to 0 on emitting, while wheel
        // 1's timer stands at one interval, 0.01.
        Assert.Equal(10, particles.particleCount);
        Assert.Equal(0f, smoke.particleState[0].timeSinceLastParticle);
        Assert.Equal(0.01f, smoke.particleState[1].timeSinceLastParticle);

        // At the cap the wheel keeps its timer and tries again next frame.
        var main = particles.main;
        // With the cap lowered to the ten particles alive, wheel 0 cannot emit, so its timer grows
        // from 0 by one frame's delta instead of resetting.
        main.maxParticles = 10;
        Host.Frame();
        Assert.Equal(Time.deltaTime, smoke.particleState[0].timeSinceLastParticle, 5);

        // The next car takes the smoke; the old car's particles go.
        actionPhase.car_Particles.bodyworkParticles.Init(Color.white);
        // The paint is set back to white first, so the red seen afterwards must come from the
        // second spawn.
        vehicle = DrivingTests.Spawned(actionPhase).vehicleController;
        // The smoke now follows the new controller and still holds one particle system, not one
        // per car.
        Assert.Same(vehicle, smoke._vehicleController);
        Assert.Single(smoke.GetComponents<ParticleSystem>());
        Assert.Equal(Color.red, actionPhase.car_Particles.bodyworkParticles.particles.main.startColor.color);
    }

    [Fact]
    public void AnImpactThrowsSparksAtTheContactUntilTheCarLeaves()
    {
        ParticleSystem sparks = null, bodyChips = null;
        BodyworkParticles bodywork = null;
        // A car with dust, sparks and a bodywork child, whose own child system is the only
        // particle system under it.
        CarParticles particles = Place<CarParticles>("car", p =>
        {
            p.gameObject.AddComponent<CarCollisionController>();
            p.dustParticleSystem = Child<ParticleSystem>(p, "dust");
            sparks = p.sparksParticleSystem = Child<ParticleSystem>(p, "sparks");
            bodywork = p.bodyworkParticles = Child<BodyworkParticles>(p, "bodywork");
            bodyChips = Child<ParticleSystem>(bodywork, "chips");
        });
        // Sparks are stopped so the impacts below start from a known state.
        sparks.Stop();
        Host.Frame();
        // With none set, the bodywork takes its child system, white and stopped.
        Assert.Same(bodyChips, bodywork.particles);
        Assert.Equal(Color.white, bodyChips.main.startColor.color);
        Assert.False(bodyChips.isPlaying);

        var contact = new[] { new ContactPoint { point = new Vector3(1f, 0.5f, 2f) } };
        // A collision with zero relative velocity does not start the sparks.
        particles.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = Vector3.zero, contacts = contact });
        Assert.False(sparks.isPlaying);
        // A relative velocity of (3, 0, 4), magnitude 5, starts the sparks and the bodywork chips
        // and moves the sparks to the first contact point.
        particles.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(3f, 0f, 4f), contacts = contact });
        Assert.True(sparks.isPlaying);
        Assert.True(bodyChips.isPlaying);
        Assert.Equal(new Vector3(1f, 0.5f, 2f), sparks.transform.position);

        // Leaving the collision stops both systems, whatever collision is passed.
        particles.SendMessage("OnCollisionExit", new Collision());
        Assert.False(sparks.isPlaying);
        Assert.False(bodyChips.isPlaying);
    }

    [Fact]
    public void APropHitByTheCarFreezesAndComesBackOnceTheCarIsGoneFarAway()
    {
        GameObject car = Car(Vector3.zero);
        AIM_CrashableObject prop = null, moved = null, deaf = null;
        // Three props hit by the car: the cone is set to reposition and the bin is not. The sign
        // listens on a layer name that does not exist, so the car never counts as the player for
        // it.
        AIM_CrashableObject_ConnectedParent group = Place<AIM_CrashableObject_ConnectedParent>("group", g =>
        {
            prop = Child<AIM_CrashableObject>(g, "cone", new Vector3(0f, 0f, 5f));
            moved = Child<AIM_CrashableObject>(g, "bin", new Vector3(2f, 0f, 5f));
            deaf = Child<AIM_CrashableObject>(g, "sign", new Vector3(4f, 0f, 5f));
            foreach (AIM_CrashableObject p in new[] { prop, moved, deaf })
            {
                p.gameObject.AddComponent<Rigidbody>();
                p.playerColision_layer_name = "Player";
                p.carReference = car;
            }
            prop.reposition = true;
            deaf.playerColision_layer_name = "NoSuchLayer";
        });
        var heard = new List<AIM_CrashableObject_ConnectedParent>();
        AIM_CrashableObject_ConnectedParent.CrashableTriggered += heard.Add;
        Host.Frame();

        // The cone is hit by collision, the bin by trigger and the sign by collision; only the
        // first two raise the group's event, once each.
        prop.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        moved.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        deaf.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        Assert.Equal(new[] { group, group }, heard);
        Host.Frame();
        // It moves on for its half second, then stops.
        Assert.Equal(RigidbodyConstraints.None, prop.GetComponent<Rigidbody>().constraints);
        // After sixteen frames in all the cone is frozen, while the sign, never triggered, stays
        // free.
        Host.Frames(15);
        Assert.Equal(RigidbodyConstraints.FreezeAll, prop.GetComponent<Rigidbody>().constraints);
        Assert.Equal(RigidbodyConstraints.None, deaf.GetComponent<Rigidbody>().constraints);
        // A hit prop ignores further hits until it is back.
        prop.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        Assert.Equal(2, heard.Count);

        // Both props are moved away by hand; while the car stays near, forty frames leave the cone
        // where it was put.
        prop.transform.position = moved.transform.position = new Vector3(9f, 0f, 9f);
        Host.Frames(40);
        Assert.Equal(new Vector3(9f, 0f, 9f), prop.transform.position);

        // The car is disabled and sent 35 units behind the cone. Forty frames then bring the cone
        // back to its start and free it. The bin is back at its start too but stays frozen, and
        // the two new hits raise one more event between them.
        car.SetActive(false);
        car.transform.position = new Vector3(0f, 0f, -30f);
        Host.Frames(40);
        Assert.Equal(new Vector3(0f, 0f, 5f), prop.transform.position);
        Assert.Equal(RigidbodyConstraints.None, prop.GetComponent<Rigidbody>().constraints);
        Assert.Equal(new Vector3(2f, 0f, 5f), moved.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, moved.GetComponent<Rigidbody>().constraints);
        prop.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        moved.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        Assert.Equal(3, heard.Count);
    }

    [Fact]
    public void ConnectedPropsShareTheCarsHitButNotOtherLayersCollisions()
    {
        GameObject car = Car(Vector3.zero);
        // The crate is on layer 9, named Crashable in the constructor, not on the player's layer.
        var crate = new GameObject("crate") { layer = 9 };
        AIM_CrashableObject_Connected gate = null, crateGate = null;
        AIM_CrashableObject post = null, crateLid = null;
        Place<AIM_CrashableObject_ConnectedParent>("group", g =>
        {
            gate = Child<AIM_CrashableObject_Connected>(g, "gate");
            post = Child<AIM_CrashableObject>(g, "post");
            crateGate = Child<AIM_CrashableObject_Connected>(g, "crateGate");
            crateLid = Child<AIM_CrashableObject>(g, "crateLid");
            foreach (AIM_CrashableObject p in new[] { gate, post, crateGate, crateLid })
            {
                p.gameObject.AddComponent<Rigidbody>();
                p.playerColision_layer_name = "Player";
                p.carReference = car;
            }
            // crateGate listens on Crashable rather than Player, and each gate is connected to one
            // plain prop.
            crateGate.playerColision_layer_name = "Crashable";
            gate.connectedCrashable = new[] { post };
            crateGate.connectedCrashable = new[] { crateLid };
        });
        Host.Frame();

        // The car's hit on the gate freezes its connected post after sixteen frames. The crate's
        // hit on crateGate leaves both it and its lid free.
        gate.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        crateGate.SendMessage("OnCollisionEnter", new Collision { gameObject = crate });
        Host.Frames(16);
        Assert.Equal(RigidbodyConstraints.FreezeAll, post.GetComponent<Rigidbody>().constraints);
        Assert.Equal(RigidbodyConstraints.None, crateGate.GetComponent<Rigidbody>().constraints);
        Assert.Equal(RigidbodyConstraints.None, crateLid.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void ACrashGroupCrashesOnceAndResetsOnlyWhenCrashed()
    {
        AIM_MainObject_Animator wall = null;
        AIM_CrashableObject_Connected gate = null;
        AIM_CrashableObject_ConnectedParent inner = null;
        AIM_CrashableObject_ConnectedParent group = Place<AIM_CrashableObject_ConnectedParent>("group", g =>
        {
            wall = Child<AIM_MainObject_Animator>(g, "wall");
            wall.animator = wall.gameObject.AddComponent<Animator>();
            gate = Child<AIM_CrashableObject_Connected>(g, "gate");
            gate.gameObject.AddComponent<Rigidbody>();
            gate.connectedCrashable = new AIM_CrashableObject[0];
            inner = Child<AIM_CrashableObject_ConnectedParent>(g, "inner");
        });
        Host.Frame();

        // Resetting a group that has not crashed leaves a disabled gate disabled.
        gate.enabled = false;
        group.ResetCrashed();
        Assert.False(gate.enabled);
        gate.enabled = true;

        // SetCrashed sets the wall's destroyed flag, disables the gate and crashes the nested
        // group. A second SetCrashed on the already crashed group does not crash an inner group
        // that was reset in between.
        group.SetCrashed();
        Assert.True(wall.animator.GetBool("destroyed"));
        Assert.False(gate.enabled);
        Assert.True(inner.Crashed);
        inner.ResetCrashed();
        group.SetCrashed();
        Assert.False(inner.Crashed);

        // Resetting the crashed group clears its flag and the destroyed bool and enables the gate
        // again.
        group.ResetCrashed();
        Assert.False(group.Crashed);
        Assert.False(wall.animator.GetBool("destroyed"));
        Assert.True(gate.enabled);
    }

    [Fact]
    public void ASpinningPropGetsItsImpulseEachStep()
    {
        RotateRigidbody spinner = Place<RotateRigidbody>("windmill", r =>
        {
            r.gameObject.AddComponent<Rigidbody>();
            r.speed = 50f;
        });
        // One 0.02 s step: an impulse of 50 × 0.02 = 1 about y, divided by the 0.02 step,
        // accumulates as a torque of 50.
        Host.Frame(0.02f);
        // One step's impulse of speed × step, over the step, as force.
        Assert.Equal(new Vector3(0f, 50f, 0f), spinner.GetComponent<Rigidbody>().GetAccumulatedTorque());
    }

    [Fact]
    public void WheelVisualsAndCalliperFollowTheirColliders()
    {
        WheelCollider collider = null;
        Transform visual = null, calliper = null;
        CarDummyPhysics car = Place<CarDummyPhysics>("car", c =>
        {
            collider = Child<WheelCollider>(c, "wheel", new Vector3(1f, 0.5f, 2f));
            visual = new GameObject("visual").transform;
            calliper = new GameObject("calliper").transform;
            c.wheels = new[] { new DummyWheel { wheelCollider = collider, wheelVisuals = visual, wheelCalliperVisuals = calliper } };
        });
        // The car is yawed 90° and the wheel steered 20°, so the pose copied to the visual and the
        // calliper is not the identity.
        car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        collider.steerAngle = 20f;
        Host.Frame();
        collider.GetWorldPose(out Vector3 position, out Quaternion rotation);
        Assert.Equal(position, visual.position);
        Assert.Equal(rotation, visual.rotation);
        Assert.Equal(position, calliper.position);

        // The calliper is driven by hand. Its local y is the start's 1 less the 0.3 suspension
        // distance, which gives 0.7. Its rotation is the collider's local 30° yaw composed with
        // the start's 10° roll.
        collider.transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
        collider.suspensionDistance = 0.3f;
        var brake = new AxesSimplePhysicsBrakeCalliper { colliderWheel = collider, Calliper = calliper, startLocalPosition = new Vector3(0f, 1f, 0f), startLocalRotation = new Vector3(0f, 0f, 10f) };
        brake.updatelocals();
        Assert.Equal(0.7f, calliper.localPosition.y, 5);
        Assert.Equal(Quaternion.Euler(0f, 30f, 0f) * Quaternion.Euler(0f, 0f, 10f), calliper.localRotation);
    }

    [Fact]
    public void TheBrakeLightFollowsTheFrontLights()
    {
        BrakeLight brakeLight = null;
        CarStatus_ActionPhase status = Place<CarStatus_ActionPhase>("car", s =>
        {
            brakeLight = Child<BrakeLight>(s, "brakeLight");
            brakeLight.lightObject = new GameObject("glow");
            brakeLight.lightObject.transform.SetParent(brakeLight.transform);
            brakeLight.lightObject.SetActive(false);
        });
        // The glow starts inactive and stays so until the front lights come on, then follows them
        // both ways a frame after each change.
        Host.Frame();
        Assert.False(brakeLight.lightObject.activeSelf);

        status.FrontLightsChanged(true);
        Host.Frame();
        Assert.True(brakeLight.lightObject.activeSelf);
        status.FrontLightsChanged(false);
        Host.Frame();
        Assert.False(brakeLight.lightObject.activeSelf);
    }

    [Fact]
    public void TheShadowProjectorStaysAboveItsParent()
    {
        Projector projector = null;
        GameObject car = Place<Transform>("car", t =>
        {
            projector = Child<Projector>(t, "shadow", new Vector3(0f, 3f, 0f));
            projector.aspectRatio = 1.5f;
        }).gameObject;
        projector.gameObject.AddComponent<ShadowProjector>();
        Host.Frame();

        // The car is moved to (10, 0, 5), yawed 90° and rolled 60°.
        car.transform.SetPositionAndRotation(new Vector3(10f, 0f, 5f), Quaternion.Euler(0f, 90f, 60f));
        Host.Frame();
        // The projector stays 3 units straight above the car and points straight down, with its up
        // along world x. It was rolled 60° and cos 60° = 0.5, so the 1.5 aspect becomes 0.75.
        Vector3 above = projector.transform.position - new Vector3(10f, 3f, 5f);
        Assert.True(above.magnitude < 1e-4f);
        Assert.True((projector.transform.forward - Vector3.down).magnitude < 1e-4f);
        Assert.True((projector.transform.up - Vector3.right).magnitude < 1e-4f);
        // Rolled 60°: the shadow is half as wide.
        Assert.Equal(0.75f, projector.aspectRatio, 4);
    }

    [Fact]
    public void EditorGizmosDrawTheWheelSizeAndDirection()
    {
        var capsule = new GameObject("capsule").AddComponent<CapsuleCollider>();
        capsule.transform.position = new Vector3(0f, 1f, 0f);
        capsule.gameObject.AddComponent<ITSWheelSize>();
        var wheel = new GameObject("wheel").AddComponent<WheelCollider>();
        wheel.transform.position = new Vector3(3f, 0f, 0f);
        wheel.radius = 0.4f;
        wheel.gameObject.AddComponent<ITSWheelSize>();
        new GameObject("direction").AddComponent<ITSDirectionReference>();

        // Five calls come in order: the capsule's axis, its two end spheres, the wheel's sphere
        // and the direction line.
        var drawn = Host.DrawGizmos();
        Assert.Equal(5, drawn.Count);
        // The default capsule, of height 2 and radius 0.5, centred at y 1, spans y 0 to 2. The
        // wheel is drawn in red at its radius 0.4, and the direction line runs from the origin
        // forward.
        Assert.Equal(("DrawLine", Color.green, Vector3.zero, new Vector3(0f, 2f, 0f), 0f), drawn[0]);
        Assert.Equal(("DrawWireSphere", Color.blue, Vector3.zero, Vector3.zero, 0.5f), drawn[1]);
        Assert.Equal(("DrawWireSphere", Color.blue, new Vector3(0f, 2f, 0f), new Vector3(0f, 2f, 0f), 0.5f), drawn[2]);
        Assert.Equal(("DrawWireSphere", Color.red, new Vector3(3f, 0f, 0f), new Vector3(3f, 0f, 0f), 0.4f), drawn[3]);
        Assert.Equal(("DrawLine", Vector3.zero, Vector3.forward), (drawn[4].call, drawn[4].a, drawn[4].b));
    }

    [Fact]
    public void ASpawnedCarStaysKinematicUntilThrottleOrSpeed()
    {
        ActionPhaseLogic actionPhase = Place<ActionPhaseLogic>("actionPhase");
        AIM_CarInput input = null;
        SecureSpawnCollider spawn = Place<SecureSpawnCollider>("car", s =>
        {
            s.gameObject.AddComponent<Rigidbody>();
            input = s.gameObject.AddComponent<AIM_CarInput>();
        });
        Rigidbody body = spawn.GetComponent<Rigidbody>();
        // With no input yet, the spawned body is held kinematic.
        Host.Frame();
        Assert.True(body.isKinematic);

        // Full gas releases the body; once it is released, zero gas with forward speed keeps it
        // dynamic.
        input.Gas_Update(1f);
        actionPhase.NewCarInput(input);
        Host.Frame();
        Assert.False(body.isKinematic);
        input.Gas_Update(0f);
        actionPhase.NewCarInput(input);
        body.velocity = new Vector3(0f, 0f, 1f);
        Host.Frame();
        Assert.False(body.isKinematic);

        var errors = new List<string>();
        Application.LogCallback collect = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += collect;
        // A null input is reported once as a logged error, with this exact text.
        actionPhase.NewCarInput(null);
        Application.logMessageReceived -= collect;
        Assert.Equal(new[] { "No input recived in this script" }, errors);
        // Disabling the guard zeroes the body's velocity.
        spawn.enabled = false;
        Assert.Equal(Vector3.zero, body.velocity);
    }

    [Fact]
    public void LightZonesLightTheCarWhileItIsInAnyOfThem()
    {
        // The switcher instance is static, so it is cleared before this scene is built.
        LightMapGlobalSwitcher.instance = null;
        GameObject car = Car(Vector3.zero);
        car.AddComponent<AIM_CarShadow>();
        var body = Child<MeshRenderer>(car.transform, "body");
        // The body's material carries the _ShadowIntensity value that the assertions read.
        body.material = new Material((Shader)null);
        var lamp = new GameObject("lamp").AddComponent<AIM_CarShadowLight>();
        var tunnel = new GameObject("tunnel").AddComponent<AIM_CarShadowLight>();
        Host.Frame();
        AIM_CarShadow shadow = car.GetComponent<AIM_CarShadow>();
        Assert.Equal(AIM_CarShadow.CarLightState.Neutral, shadow.carLightState);

        Collider collider = car.GetComponent<Collider>();
        // Entering two zones and leaving one keeps the car lit, with shadow intensity 0.
        lamp.SendMessage("OnTriggerEnter", collider);
        tunnel.SendMessage("OnTriggerEnter", collider);
        lamp.SendMessage("OnTriggerExit", collider);
        Host.Frame();
        Assert.Equal(AIM_CarShadow.CarLightState.Light, shadow.carLightState);
        Assert.Equal(0f, body.material.GetFloat("_ShadowIntensity"));
        // An exit by another object, a crate on layer 9, leaves the car lit. Leaving the last zone
        // returns it to Neutral and sets the intensity to 0.5.
        tunnel.SendMessage("OnTriggerExit", new GameObject("crate") { layer = 9 }.AddComponent<Collider>());
        Host.Frame();
        Assert.Equal(AIM_CarShadow.CarLightState.Light, shadow.carLightState);
        tunnel.SendMessage("OnTriggerExit", collider);
        Host.Frame();
        Assert.Equal(AIM_CarShadow.CarLightState.Neutral, shadow.carLightState);
        Assert.Equal(0.5f, body.material.GetFloat("_ShadowIntensity"));
    }
}
