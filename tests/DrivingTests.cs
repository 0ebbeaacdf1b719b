/*
 * Tests for the driving code, built in code rather than loaded from scenes. Managers resets the
 * saved profile statics and the day-night state, then places the managers. Car builds a complete
 * drivable car, ActionPhase builds the action phase, and Spawned makes the action phase spawn a
 * car. Every test calls Managers before it uses a car, because the car reads the profile's driving
 * aids and units. Each test then steps frames through Host, sets rigidbody velocities and wheel
 * grounding by hand, and reads the result from the controller, the profile or the UI.
 */
using System.Collections.Generic;
using EVP;
using JALVILIO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : World
{
    /// <summary>
    /// Re-read on every access, so it always reflects the current default player's persistent data,
    /// including changes made by a save.
    /// </summary>
    private static PlayerInfo_DAO profile => ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;

    // The managers the driving scene reads, with a fresh profile.
    internal static void Managers()
    {
        // The statics persist between tests, so each is reset here. This happens before the
        // managers are placed, so the new profile starts from these defaults.
        PlayerInfo_Persistent._absMode = PlayerInfo_Persistent._tcMode = PlayerInfo_Persistent._espMode = AIM_CarInput.DrivingAssistsMode.default_on;
        PlayerInfo_Persistent._cameraUse = default;
        PlayerInfo_Persistent._usedFlyFeature = false;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        PlayerInfo_Persistent._units = BrireVio.Utils.UnitSystem.Metric;
        DayNightManager.ResetState();
        // Clears the handlers of earlier tests, whose cars may be destroyed but would otherwise
        // still receive day-night changes.
        DayNightManager.StateChanged = null;
        Place<ManagerSaveGame>("SaveGame");
        Place<ManagerCarInfo>("CarInfo");
        Place<ManagerAnalytics>("Analytics");
        Place<ManagerPlayerData>("PlayerData");
    }

    /// <summary>
    /// Creates a named child at a local position and returns the component added to it. The cars,
    /// rigs and dashboards below are built from these children.
    /// </summary>
    private static T Child<T>(GameObject parent, string name, Vector3 localPosition = default) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = localPosition;
        return go.AddComponent<T>();
    }

    // The car as its prefab holds it, painted red.
    internal static AIM_CarInput_Edys Car()
    {
        GameObject car = new GameObject("AIM_Car");
        // The car stays inactive while it is wired, so Awake and OnEnable on its components run
        // only at SetActive(true), when every reference below is already set.
        car.SetActive(false);
        car.AddComponent<Rigidbody>();
        var wheels = new List<WheelCollider>();
        // The four wheels sit at the corners, fronts at z = 1.5 and rears at z = -1.5, and are
        // shared by the controller and the status.
        foreach (Vector3 at in new[] { new Vector3(-1, 0, 1.5f), new Vector3(1, 0, 1.5f), new Vector3(-1, 0, -1.5f), new Vector3(1, 0, -1.5f) })
            wheels.Add(Child<WheelCollider>(car, "Wheel", at));
        var vc = car.AddComponent<AIM_VehicleControllerCustom>();
        vc.w_Wheel.wheelColliders = wheels.ToArray();
        vc.topSpeed = 50f; vc.maxDriveForce = 2000f; vc.maxBrakeForce = 3000f; vc.steeringLimit = 30f;
        // The aids test reads 20 with ESP on and 35 with it off, and the traction test reads 3500
        // while braking, which is 3000 plus the brakeForceChange of 500.
        vc.steeringLimit_ESP_On = 20f; vc.steeringLimit_ESP_Off = 35f; vc.brakeForceChange = 500f;
        var status = car.AddComponent<CarStatus_ActionPhase>();
        status.wheelCollidersToWatch = wheels.ToArray();
        status.frontLights = new GameObject("FrontLights");
        status.InteriorMesh = new GameObject("Interior");
        status.ExteriorMesh = new GameObject("Exterior");
        var views = new[] { GameplayCameraView.ThirdPersonCamera, GameplayCameraView.HoodCamera, GameplayCameraView.InteriorCamera };
        // Each camera child is named after its view, which lets the camera tests compare names.
        // Only the interior view asks for the interior mesh.
        status.GameplayCameras = System.Array.ConvertAll(views, v => new CamerasConfiguration
            { cameraView = v, shouldRenterInterior = v == GameplayCameraView.InteriorCamera, cameraRef = Child<Camera>(car, v.ToString()).gameObject });
        MeshFilter body = Child<MeshFilter>(car, "Body");
        // These two vertices are the shape that the repair test expects to be restored after it
        // dents the body.
        body.mesh.vertices = new[] { Vector3.zero, Vector3.up };
        var damage = car.AddComponent<JALVILIO_VehicleDamage>();
        damage.meshes = new[] { body };
        var input = car.AddComponent<AIM_CarInput_Edys>();
        input.vehicleController = vc;
        input.vehicleDamage = damage;
        status.carInput = input;
        (status.colorMesh = Child<MeshRenderer>(car, "Paint")).material = new Material((Shader)null) { color = Color.red };
        // The follow camera is expected to take this 8 as its distance from a spawned car.
        car.AddComponent<VehicleCameraValues>().distance = 8f;
        car.SetActive(true);
        return input;
    }

    // The action phase as its scene holds it: the follow camera (widening with speed), the tire
    // smoke (a state for each of four wheels) and the collision effects.
    internal static ActionPhaseLogic ActionPhase() => Place<ActionPhaseLogic>("ActionPhase", a =>
    {
        a.vehicleCamera = Place<VehicleCamera>("Rig", r =>
        {
            r.TargetCamera = Child<Camera>(r.gameObject, "Camera");
            r.smooth = 0.2f; r.xSmooth = 0.2f;
            SpeedFeedback f = r.gameObject.AddComponent<SpeedFeedback>();
            // The field of view ranges from 60 at rest up to at most 80 as speed rises.
            f.minFOV = 60f; f.maxFOV = 80f; f.baseSpeed = 30f; f.smoothness = 0.5f; f.speedInterpolation = 0.5f; f.fovShakingUmbral = 4f; f.maxDollyDistance = 0.2f;
        });
        // ConvertAll over new int[4] only sets the count. It yields four separate smoke states,
        // one for each wheel.
        a.aim_TireSmoke = Place<AIM_TireSmoke>("Smoke", t => t.particleState = System.Array.ConvertAll(new int[4], i => new WheelSmokeParticleState()));
        // The bodywork particles get a child particle system for chips, and the effects hold the
        // bodywork.
        a.car_Particles = Place<CarParticles>("Effects", p => Child<ParticleSystem>((p.bodyworkParticles = Child<BodyworkParticles>(p.gameObject, "Bodywork")).gameObject, "Chips"));
    });

    // The car the action phase spawns a frame after the call, from a drivable prefab that the car
    // list holds only for the spawn, once the managers have started.
    internal static AIM_CarInput_Edys Spawned(ActionPhaseLogic actionPhase)
    {
        // The car is built before the frame so that it is active and fully wired when it is used
        // as the prefab to spawn.
        var listed = new CarInfo { carPrefab_Drivable = Car().gameObject };
        Host.Frame();
        ManagerCarInfo.Instance.carInfoList.Add(listed);
        actionPhase.SpawnSecureCar(CarID.car_000, Vector3.zero, Quaternion.identity);
        Host.Frame();
        // Taken out of the list again right after the spawn frame, so later lookups see only the
        // list the managers built.
        ManagerCarInfo.Instance.carInfoList.Remove(listed);
        // The cast holds because the only listed prefab is built by Car.
        return (AIM_CarInput_Edys)actionPhase.currentCarInput;
    }

    private static AIM_VehicleControllerCustom Vc(AIM_CarInput_Edys car) => car.vehicleController;
    private static CarStatus_ActionPhase Status(AIM_CarInput car) => car.GetComponent<CarStatus_ActionPhase>();
    private static Rigidbody Body(AIM_CarInput car) => car.GetComponent<Rigidbody>();

    [Fact]
    public void PedalsAndSteeringReachTheCarUntilInputIsOff()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        car.Gas_Update(1f);
        car.Steer_Update(-0.5f);
        Host.Frame();
        // A single frame is enough for the pedal and steering values to reach the controller
        // unchanged.
        Assert.Equal(1f, Vc(car).throttleInput);
        Assert.Equal(-0.5f, Vc(car).steerInput);

        // Disabling input zeroes steering. Pausing then zeroes throttle and makes the body
        // kinematic, even with input enabled again.
        car.ToggleInputEnable(false);
        Host.Frame();
        Assert.Equal(0f, Vc(car).steerInput);
        car.ToggleInputEnable(true);
        car.PauseVehicle(true);
        Host.Frame();
        Assert.Equal(0f, Vc(car).throttleInput);
        Assert.True(Body(car).isKinematic);

        // The brake pedal brakes a car going forward and reverses a stopped one.
        car.PauseVehicle(false);
        car.Gas_Update(0f);
        car.Brake_Update(1f);
        Body(car).velocity = new Vector3(0, 0, 10);
        // Two frames at 10 m/s forward: a full brake pedal counts as braking, not reversing, in
        // gear 2.
        Host.Frames(2);
        Assert.Equal(1f, Vc(car).brakeInput);
        Assert.True(car.IsBraking() && !car.IsReversing());
        Assert.Equal(2, car.Get_CurrentGear());
        Body(car).velocity = Vector3.zero;
        Host.Frames(2);
        // Once stopped, the same brake pedal becomes a throttle of -1, and the car and its status
        // both report reversing, in gear -1.
        Assert.Equal(-1f, Vc(car).throttleInput);
        Assert.True(car.IsReversing() && Status(car).IsReversing());
        Assert.Equal(-1, car.Get_CurrentGear());
    }

    [Fact]
    public void TheDirectBridgeDrivesTheSelectedVehicle()
    {
        // These are plain VehicleControllers, driven through the manager rather than through the
        // AIM car input.
        var cars = new[] { new GameObject("A", typeof(Rigidbody)).AddComponent<VehicleController>(), new GameObject("B", typeof(Rigidbody)).AddComponent<VehicleController>() };
        VehicleManager manager = Place<VehicleManager>("VehicleManager");
        manager.SelectVehicle(cars[0]);
        CarInputManager bridge = Place<CarInputManager>("CarInput");
        AIM_SimpleDashboard dashboard = Place<AIM_SimpleDashboard>("Dashboard", d => d.kmh = d.gameObject.AddComponent<Text>());

        bridge.ThrottleInput(1f);
        bridge.SteerInput(0.3f);
        Host.Frame();
        // The bridge forwards its input to the vehicle the manager has selected.
        Assert.Equal(1f, cars[0].throttleInput);
        Assert.Equal(0.3f, cars[0].steerInput);

        manager.SelectVehicle(cars[1]);
        cars[1].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Host.Frame();
        // After the selection switches, the held throttle of 1 reaches the new car with no new
        // call. The dashboard shows 10 m/s as 10 × 3.6 = 36 km/h.
        Assert.Equal(1f, cars[1].throttleInput);
        Assert.Equal("36", dashboard.kmh.text);
    }

    [Fact]
    public void AidsApplyAtOnceAndAreSavedAfterTheyStayForTheNextCar()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        Host.Frame();
        // On a fresh profile ESP is on, so the limit is the ESP-on value of 20, and traction
        // control starts enabled.
        Assert.Equal(20f, Vc(car).steeringLimit);
        Assert.True(Vc(car).tractionControlEnabled);
        Assert.Equal(1f, Vc(car).JetPackPower);

        car.ToggleESP();
        car.ToggleTC();
        // Toggles change the controller at once, with no frame needed.
        Assert.Equal(35f, Vc(car).steeringLimit);
        Assert.False(Vc(car).tractionControlEnabled);
        // Three seconds of frames (10 × 0.3 s) is not long enough for the profile to save the
        // change.
        Host.Frames(10, 0.3f);
        Assert.Equal(AIM_CarInput.DrivingAssistsMode.default_on, profile.espMode);
        // Traction control goes back on here. After 18 more seconds the profile records ESP as off
        // and traction control as on, which is a value distinct from default_on. ABS was never
        // touched and keeps its default.
        car.ToggleTC();
        Host.Frames(60, 0.3f);
        Assert.Equal(AIM_CarInput.DrivingAssistsMode.off, profile.espMode);
        Assert.Equal(AIM_CarInput.DrivingAssistsMode.on, profile.tcMode);
        Assert.Equal(AIM_CarInput.DrivingAssistsMode.default_on, profile.absMode);

        // A second car built afterwards reads the saved aids: ESP off gives the limit of 35.
        AIM_CarInput_Edys next = Car();
        Host.Frame();
        Assert.Equal(35f, Vc(next).steeringLimit);
        Assert.True(Vc(next).tractionControlEnabled);
    }

    [Fact]
    public void CarStateCountsWheelsCyclesCamerasAndSwitchesLights()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        CarStatus_ActionPhase status = Status(car);
        var lights = new List<bool>();
        status.FrontLightsChanged += lights.Add;
        Host.Frame();
        // Two of the four wheels are grounded, so the count is 2, and after a frame
        // allWheelsGrounded is false.
        status.wheelCollidersToWatch[0].isGrounded = status.wheelCollidersToWatch[3].isGrounded = true;
        Assert.Equal(2, status.GetGroundedWheels());
        Host.Frame();
        Assert.False(status.allWheelsGrounded);
        status.wheelCollidersToWatch[0].isGrounded = status.wheelCollidersToWatch[3].isGrounded = false;
        Assert.False(status.CheckAnyGroundedWheels());
        // With an empty wheel list the count is 0, not an error.
        status.wheelCollidersToWatch = new WheelCollider[0];
        Assert.Equal(0, status.GetGroundedWheels());

        // Third person, hood, interior, then back to third person.
        Assert.Equal("ThirdPersonCamera", status.GetCurrentCamera().name);
        car.ChangeCamera();
        car.ChangeCamera();
        Assert.Equal("InteriorCamera", status.GetCurrentCamera().name);
        car.ChangeCamera();
        Assert.Equal("ThirdPersonCamera", status.GetCurrentCamera().name);
        // Leaving the interior view deactivates the interior camera object.
        Assert.False(status.GameplayCameras[2].cameraRef.activeSelf);

        // Choosing the interior view directly shows the interior mesh and hides the exterior.
        status.ChangeToCamera(GameplayCameraView.InteriorCamera);
        Assert.True(status.InteriorMesh.activeSelf);
        Assert.False(status.ExteriorMesh.activeSelf);
        // About 16.5 s (50 × 0.33 s) on the interior camera is recorded in the profile as interior
        // use.
        Host.Frames(50, 0.33f);
        Assert.Equal(ManagerAnalytics.Camera_Use.interior, profile.cameraUse);

        // Daylight at start: lights off; toggled on; off again at dawn, on at dusk.
        Assert.Equal(new[] { false }, lights);
        car.ToggleFrontLights();
        Assert.True(status.frontLights.activeSelf);
        Assert.Equal(new[] { false, true }, lights);
        DayNightManager.NextState();
        DayNightManager.NextState();
        DayNightManager.NextState();
        Assert.False(status.frontLights.activeSelf);
        DayNightManager.NextState();
        DayNightManager.NextState();
        Assert.True(status.frontLights.activeSelf);
    }

    [Fact]
    public void TheFourthJumpInTheAirAtSpeedCountsAsFlying()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        PlayerInfo player = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
        Body(car).velocity = new Vector3(0, 0, 10);
        // Each jump lasts 8 frames of 0.3 s, and the flag must have been reset by the end.
        void Jump() { car.jumping = true; Host.Frames(8, 0.3f); Assert.False(car.jumping); }

        Status(car).wheelCollidersToWatch[0].isGrounded = true;
        // A jump with a wheel on the ground does not count towards flying.
        Jump();
        Status(car).wheelCollidersToWatch[0].isGrounded = false;
        // Three airborne jumps at 10 m/s are still not enough. The fourth airborne jump sets the
        // profile flag and makes the counter 1, and later jumps leave the counter at 1.
        Jump(); Jump(); Jump();
        Assert.False(profile.usedFlyFeature);
        Jump();
        Assert.True(profile.usedFlyFeature);
        Assert.Equal(1, player.flyFeatureUsedCounter);
        Jump();
        Assert.Equal(1, player.flyFeatureUsedCounter);
    }

    [Fact]
    public void RespawnPlacesTheCarStoppedAndRepairRestoresTheBody()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        Host.Frame();
        Body(car).velocity = new Vector3(3, 0, 9);
        // The car is set to the point and yaw, with its velocity cleared, and stays non-kinematic
        // so it can drive on.
        car.RespawnAtPoint(new Vector3(5, 1, 7), Quaternion.Euler(0, 90, 0));
        Assert.Equal(new Vector3(5, 1, 7), car.transform.position);
        Assert.Equal(90f, car.transform.eulerAngles.y, 3);
        Assert.Equal(Vector3.zero, Body(car).velocity);
        Assert.False(Body(car).isKinematic);

        // A roll of 180 leaves the car upside down. RespawnBehaviour rights it, keeping its yaw of
        // 90 and its position. Unity's quaternion == compares approximately.
        car.transform.rotation = Quaternion.Euler(0, 90, 180);
        car.RespawnBehaviour();
        Assert.True(Quaternion.Euler(0, 90, 0) == car.transform.rotation);
        Assert.Equal(new Vector3(5, 1, 7), car.transform.position);

        MeshFilter body = car.vehicleDamage.meshes[0];
        body.mesh.vertices = new[] { new Vector3(0, -0.3f, 0), Vector3.up };
        // Repair puts the dented vertex back to the shape the car was built with.
        car.RepairBehaviour();
        Assert.Equal(new[] { Vector3.zero, Vector3.up }, body.mesh.vertices);
    }

    [Fact]
    public void DistanceDrivenJoinsTheProfileBeforeASave()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        // The first frame starts the car, before it has any speed to count.
        Host.Frame(0.02f);
        Body(car).velocity = new Vector3(0, 0, 10);
        Host.Frames(50, 0.02f);
        // 50 × 0.02 s at 10 m/s covers 10 m. This is held back from the profile until the pre-save
        // stage adds it.
        Assert.Equal(0f, profile.totalMetersDriven);
        ManagerSaveGame.Instance.PreSaveStage();
        Assert.Equal(10f, profile.totalMetersDriven, 2);

        // One second at 0.5 m/s (0.5 m) adds nothing by the next save, so this crawl is not
        // counted.
        Body(car).velocity = new Vector3(0, 0, 0.5f);
        Host.Frames(50, 0.02f);
        ManagerSaveGame.Instance.PreSaveStage();
        Assert.Equal(10f, profile.totalMetersDriven, 2);

        // Every 100 m joins without waiting for a save.
        Body(car).velocity = new Vector3(0, 0, 50);
        // 2.2 s at 50 m/s is 110 m. One full 100 m block joins at once, giving 10 + 100 = 110,
        // while the remaining 10 m waits.
        Host.Frames(110, 0.02f);
        Assert.Equal(110f, profile.totalMetersDriven, 1);
    }

    [Fact]
    public void TractionControlBrakesHarderAndPausedWheelsHoldTheirForces()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        AIM_VehicleControllerCustom vc = Vc(car);
        (vc.handlingBias, vc.handlingBiasChange_TC_Off, vc.tractionControlRatio) = (0.3f, 0.2f, 0.4f);
        (vc.changeBrakeBalanceWhileHandBrake, vc.handbrakeTurnMagnitudeHelper) = (true, 10f);
        // Only the first wheel is grounded, which is the wheel whose torque is read below.
        vc.w_Wheel.wheelColliders[0].isGrounded = true;
        Host.Frame();
        Body(car).velocity = new Vector3(0, 0, 20);
        car.Brake_Update(1f);
        Host.Frames(2);
        // While braking at 20 m/s the brake force rises by 500 and the handling bias goes from 0.3
        // to 0.5. Releasing the brake puts both back, and the ratio and helper are left unchanged.
        Assert.Equal(3500f, vc.maxBrakeForce);
        Assert.Equal(0.5f, vc.handlingBias, 4);
        Assert.Equal(10f, vc.handbrakeTurnMagnitudeHelper);
        car.Brake_Update(0f);
        Host.Frames(2);
        Assert.Equal(3000f, vc.maxBrakeForce);
        Assert.Equal(0.3f, vc.handlingBias, 4);
        Assert.Equal(0.4f, vc.tractionControlRatio);
        // Rolling straight on the ground adds no torque that is not a number.
        Assert.False(float.IsNaN(Body(car).GetAccumulatedTorque().z));

        WheelCollider wheel = vc.w_Wheel.wheelColliders[0];
        // The first call holds the wheels at no torque despite full gas. The second call releases
        // them, and the torque becomes the drive force of 2000 times the wheel radius.
        vc.PauseWheelForces();
        car.Gas_Update(1f);
        Host.Frames(2);
        Assert.Equal(0f, wheel.motorTorque);
        vc.PauseWheelForces();
        Host.Frames(2);
        Assert.Equal(2000f * wheel.radius, wheel.motorTorque);

        // The adjuster is added last, and within five frames it raises the rear tire friction
        // above its value before, without passing 2.
        var adjuster = car.gameObject.AddComponent<AIM_EdysAdjustmentsv2>();
        adjuster.lerpMultiplierSpeedUp = 1f;
        adjuster.tireFrictionSpeedUp = 2f;
        float before = vc.rearWheelsTireFriction;
        Host.Frames(5);
        Assert.InRange(vc.rearWheelsTireFriction, before + 0.01f, 2f);
    }

    [Fact]
    public void SceneCameraTurnsOff()
    {
        AIM_FindCamera find = Place<AIM_FindCamera>("Cameras", f => Child<Camera>(f.gameObject, "Main"));
        Host.Frame();
        // After a frame the singleton returns the child camera, and ToggleCam(false) disables that
        // camera.
        Assert.Same(find.GetComponentInChildren<Camera>(), AIM_FindCamera.Instance.GetCamera());
        find.ToggleCam(false);
        Assert.False(find.GetCamera().enabled);
    }

    [Fact]
    public void DashboardShowsSpeedInTheChosenUnits()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        AIM_CarDashboard dash = Place<AIM_CarDashboard>("Dashboard", d =>
        {
            // Each call makes a new label, so the five fields get five separate Text components.
            Text T() => Child<Text>(d.gameObject, "Label");
            (d.speedLabel, d.speedUnitLabel, d.gearLabel, d.odometerLabel, d.odometerUnitLabel) = (T(), T(), T(), T(), T());
            d.rpmSlider = Child<Slider>(d.gameObject, "Rpm");
        });
        dash.CarInputChange(car);
        Body(car).velocity = new Vector3(0, 0, 10);
        profile.totalMetersDriven = 2500f;
        Host.Frames(2);
        // 10 m/s is shown as 36 km/h in gear 2. The 2500 m odometer is shown as 2.5 km, using the
        // current culture's decimal format, like the assertion.
        Assert.Equal("36", dash.speedLabel.text);
        Assert.Equal("KM/H", dash.speedUnitLabel.text);
        Assert.Equal("2", dash.gearLabel.text);
        Assert.Equal(2.5f.ToString("F1"), dash.odometerLabel.text);
        Assert.InRange(dash.rpmSlider.value, 0.1f, 1f);

        profile.units = BrireVio.Utils.UnitSystem.Imperial;
        // After switching units the dashboard updates on the next frame: 36 km/h is about 22.37
        // mph, shown as 22, and distances are shown in miles.
        UIUnitSystemHut.UnitsChanged();
        Host.Frame();
        Assert.Equal("22", dash.speedLabel.text);
        Assert.Equal("mph", dash.speedUnitLabel.text);
        Assert.Equal("miles", dash.odometerUnitLabel.text);
    }

    [Fact]
    public void FollowCameraTakesTheSpawnedCarsValuesAndWidensWithSpeed()
    {
        Managers();
        ActionPhaseLogic actionPhase = ActionPhase();
        VehicleCamera rig = actionPhase.vehicleCamera;
        Camera cam = rig.TargetCamera;
        AIM_CarInput_Edys car = Spawned(actionPhase);
        // The rig follows the spawned car. At rest, the field of view stays at the minimum of 60
        // and the distance is the car's own 8.
        Assert.Same(car.transform, rig.GetTarget());
        Host.Frames(10);
        Assert.Equal(60f, cam.fieldOfView);
        Assert.Equal(8f, rig.distance);

        // At 20 m/s the field of view widens within its 60–80 range. The distance grows past 8,
        // and the camera itself moves more than 8 away from the car.
        Body(car).velocity = new Vector3(0, 0, 20);
        Host.Frames(30);
        Assert.InRange(cam.fieldOfView, 60.01f, 80f);
        Assert.True(rig.distance > 8f);
        Assert.True(Vector3.Distance(cam.transform.position, car.transform.position) > 8f);
    }
    // These need UIHUD.cs (pedals, steering) in the build.
    [Fact]
    public void PedalsRiseToOneAndFallToZeroThroughTheHud()
    {
        Managers();
        AIM_CarInput_Edys car = Car();
        // The three steering controls are given empty visuals so that the HUD can switch them
        // without any objects to show.
        AIM_SteerControl_Accelerometer tilt = Place<AIM_SteerControl_Accelerometer>("Tilt", s => s.visualElements = new GameObject[0]);
        AIM_SteerControl_Arrows arrows = Place<AIM_SteerControl_Arrows>("Arrows", s => s.visualElements = new GameObject[0]);
        AIM_SteerControl_SteeringWheel wheel = Place<AIM_SteerControl_SteeringWheel>("Wheel", s => s.visualElements = new GameObject[0]);
        UIHUD hud = Place<UIHUD>("HUD", h => { h.steerControlAccelerometer = tilt; h.steerControlArrows = arrows; h.steerControlSteeringWheel = wheel; });
        hud.CarInputChange(car);
        AIM_PedalsControl pedals = Place<AIM_PedalsControl>("Pedals", p => { p.uihud = hud; p.pedalSensibility = 4f; p.pedalGravity = 2f; });
        pedals.ThrotlePressed();
        // At a sensibility of 4 per second with 0.1 s frames, the gas rises 0.4 each frame. Six
        // frames reach the cap of 1.
        Host.Frames(3, 0.1f);
        Host.Frames(3, 0.1f);
        Assert.Equal(1f, car.Get_GasInput());
        pedals.ThrotleReleased();
        Host.Frame(0.1f);
        // On release, gravity 2 drops it by 0.2 in one frame to 0.8, and ten more frames bring it
        // to 0 without going below.
        Assert.Equal(0.8f, car.Get_GasInput(), 4);
        Host.Frames(10, 0.1f);
        Assert.Equal(0f, car.Get_GasInput());

        Input.PressKey(KeyCode.DownArrow);
        Host.Frames(2, 0.1f);
        // The down arrow drives the brake at the same sensibility: two 0.1 s frames give 2 × 0.4 =
        // 0.8.
        Assert.Equal(0.8f, car.Get_BreakInput(), 4);
        Input.ReleaseKey(KeyCode.DownArrow);
        Host.Frames(10, 0.1f);
        Assert.Equal(0f, car.Get_BreakInput());
    }

    [Fact]
    public void TheChosenHUDSteeringTurnsTheSpawnedCarWithinOne()
    {
        Managers();
        ActionPhaseLogic actionPhase = ActionPhase();
        var tilt = Place<AIM_SteerControl_Accelerometer>("Tilt", t => t.accelerometerFactor = 2f);
        var arrows = Place<AIM_SteerControl_Arrows>("Arrows", a => { a.directionSensibility = 3f; a.directionGravity = 3f; a.visualElements = new[] { new GameObject("Buttons") }; });
        // The wheel is centred at (100, 100) on screen. It turns at most 90 degrees and springs
        // back at 180 degrees per second.
        var wheel = Place<AIM_SteerControl_SteeringWheel>("Wheel", w => { w.gameObject.AddComponent<RectTransform>(); w.wheelAngleMax = 90f; w.speedRotateBack = 180f; w.transform.position = new Vector3(100, 100, 0); });
        Place<UIHUD>("HUD", h => { h.steerControlAccelerometer = tilt; h.steerControlArrows = arrows; h.steerControlSteeringWheel = wheel; });
        UIControlsHut controls = Place<UIControlsHut>("Controls");
        AIM_CarInput_Edys car = Spawned(actionPhase);

        controls.SelectControl(ControlType.Arrows);
        arrows.Steer_RightPressed();
        Host.Frames(2, 0.1f);
        // With the arrows selected, holding right raises steering above zero within two frames,
        // and twelve frames reach the cap of 1.
        Assert.InRange(car.Get_SteerInput(), 0.01f, 1f);
        Host.Frames(10, 0.1f);
        Assert.Equal(1f, car.Get_SteerInput());
        arrows.Steer_RightReleased();

        controls.SelectControl(ControlType.Wheel);
        // Selecting the wheel hides the arrow buttons.
        Assert.False(arrows.visualElements[0].activeSelf);
        Host.Frame();
        // The touch starts straight above the centre, drags a quarter turn to its right, then goes
        // on to straight below. The 90 degree cap holds the turn at full right, steering 1.
        ExecuteEvents.Execute(wheel.gameObject, new PointerEventData(null) { position = new Vector2(100, 200) }, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(wheel.gameObject, new PointerEventData(null) { position = new Vector2(200, 100) }, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(wheel.gameObject, new PointerEventData(null) { position = new Vector2(100, 0) }, ExecuteEvents.dragHandler);
        Host.Frame();
        Assert.Equal(1f, car.Get_SteerInput(), 4);
        ExecuteEvents.Execute(wheel.gameObject, new PointerEventData(null) { position = new Vector2(100, 0) }, ExecuteEvents.pointerUpHandler);
        Host.Frame(0.25f);
        // After release, 0.25 s at 180 degrees per second turns back 45 of the 90 degrees, leaving
        // 0.5. Three more such frames reach 0.
        Assert.Equal(0.5f, car.Get_SteerInput(), 4);
        Host.Frames(3, 0.25f);
        Assert.Equal(0f, car.Get_SteerInput());

        // Tilt steering comes through its event alone.
        controls.SelectControl(ControlType.Accelerometer);
        Input.acceleration = new Vector3(-0.2f, 0, 0);
        Host.Frame();
        // A sideways tilt of -0.2 times the factor of 2 gives steering of -0.4.
        Assert.Equal(-0.4f, car.Get_SteerInput(), 4);
        Input.acceleration = Vector3.zero;
    }

}
