/*
 * Tests the day-night lighting components on a host that steps frames: the cycle managers and
 * their state events, the lightmap switchers and the shader globals they set, the car and garage
 * lights, the state label, an airport trigger, and the post-process and shader LOD settings. Each
 * test builds its own scene objects through the helpers, drives time with Host.Frames, then reads
 * Unity globals such as Shader and RenderSettings. The managers, switcher singletons, game clock
 * and analytics log are static. The constructor clears them, so no test sees another's handlers,
 * phase or events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EVP;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayNightTests : World
{
    private static readonly Color Afternoon = new Color(1f, 0.5f, 0f, 1f);
    private static readonly Color Sunrise = new Color(1f, 0.8f, 0.6f, 1f);

    /// <summary>
    /// xUnit creates a new instance for each test, so this constructor runs before every test. It
    /// drops event subscribers and resets both cycle managers. It nulls the switcher singletons and
    /// the game clock, and empties the analytics log. Without it, the state lists and the single
    /// expected "Afternoon_started" event would pick up leftovers from earlier tests.
    /// </summary>
    public DayNightTests()
    {
        DayNightManager.StateChanged = null;
        DayNightManager.ResetState();
        DayNightManagerHD.StateChanged = null;
        DayNightManagerHD.ResetState();
        LightMapGlobalSwitcher.instance = null;
        CarGlobalSwitcherHD.instance = null;
        GameTimer.TimerHh = 0f;
        GameAnalytics.DesignEvents.Clear();
    }

    /// <summary>
    /// Builds a directional-style light whose only rotation is a pitch about the x axis, so each
    /// phase lamp has its own direction and colour for the direction and colour globals to be told
    /// apart.
    /// </summary>
    private static Light Lamp(string name, float pitch, Color color)
    {
        Light light = new GameObject(name).AddComponent<Light>();
        light.transform.rotation = Quaternion.Euler(pitch, 0f, 0f);
        light.color = color;
        return light;
    }

    /// <summary>
    /// One lamp per phase, each with a different pitch (60, 30, 70, 45) and colour, so a test can
    /// tell which lamp a global came from.
    /// </summary>
    private static LightsReferences Lamps() => new LightsReferences
    {
        day = Lamp("Day", 60f, Color.white), afternoon = Lamp("Afternoon", 30f, Afternoon),
        night = Lamp("Night", 70f, Color.blue), sunrise = Lamp("Sunrise", 45f, Sunrise),
    };

    /// <summary>
    /// Settings whose day and night lights are the same objects as the day and night entries in its
    /// lamp set. Changing one therefore shows in the other.
    /// </summary>
    private static RealTimeLightSettings Settings(string name)
    {
        RealTimeLightSettings settings = new GameObject(name).AddComponent<RealTimeLightSettings>();
        settings.lightsReferences = Lamps();
        settings.dayLight = settings.lightsReferences.day;
        settings.nightLight = settings.lightsReferences.night;
        settings.lineHalf = 0.5f;
        return settings;
    }

    // The lightmap switcher with its two settings and four child meshes.
    private static LightMapGlobalSwitcher Switcher(bool realTime, params Texture2D[] nightMaps) =>
        Place<LightMapGlobalSwitcher>("Lightmaps", s =>
        {
            // The environment and car each get their own settings object, so the "_LightColor" and
            // "_LightColor_car" globals come from separate lamp sets.
            s.realTimeLightSettings = Settings("Env");
            s.carRealTimeSettings = Settings("Car");
            s._updateRealTime = realTime;
            s.nightLightmapColor = nightMaps;
            // Four child renderers are the targets whose property blocks receive the per-renderer
            // night lightmap, as read back by NightMap.
            for (int i = 0; i < 4; i++) new GameObject("Mesh" + i).AddComponent<MeshRenderer>().transform.SetParent(s.transform);
        });

    /// <summary>
    /// Reads the "_NightLM" texture the switcher put into one child renderer's property block.
    /// Index 0 is the first MeshRenderer returned by GetComponentsInChildren.
    /// </summary>
    private static Texture NightMap(Component switcher, int renderer)
    {
        var block = new MaterialPropertyBlock();
        switcher.GetComponentsInChildren<MeshRenderer>()[renderer].GetPropertyBlock(block);
        return block.GetTexture(Shader.PropertyToID("_NightLM"));
    }

    /// <summary>
    /// Distinct 1×1 textures, so Assert.Same can tell each lightmap slot apart by reference.
    /// </summary>
    private static Texture2D[] Maps(int count) => Enumerable.Range(0, count).Select(i => new Texture2D(1, 1)).ToArray();

    /// <summary>
    /// Directions are compared within a length of 0.001, because rotated vectors are not exact. The
    /// actual value is the failure message.
    /// </summary>
    private static void AssertNear(Vector4 expected, Vector4 actual) => Assert.True((expected - actual).magnitude < 1e-3f, actual.ToString());

    [Fact]
    public void TheCycleStepsAsDurationsRunOutAndSetsTheLightGlobals()
    {
        // Collects each state the manager reports through StateChanged, in order.
        var left = new List<DayNightManager.DayNightState>();
        DayNightManager.StateChanged += left.Add;
        LightMapGlobalSwitcher switcher = Switcher(true);

        // After 310 frames the test expects exactly one reported state (Day), with the manager
        // then in DayToNight.
        Host.Frames(310);
        Assert.Equal(new[] { DayNightManager.DayNightState.Day }, left);
        Assert.Equal(DayNightManager.DayNightState.DayToNight, DayNightManager.GetState());
        // The blend is the cycle's length (24), so the sunrise light wins.
        Assert.Equal(24f, Shader.GetGlobalFloat("_lerpDayNight"));
        Assert.Equal(Afternoon, Shader.GetGlobalColor("_LightColor"));
        Assert.Equal(Sunrise, Shader.GetGlobalColor("_LightColor_night"));
        Assert.Equal(new Color(1f, 1f, 1f, 0.5f), Shader.GetGlobalColor("_LightColor_car"));
        AssertNear(new Vector4(0f, 0.7168f, -0.6973f, 0f), Shader.GetGlobalVector("_LightDirection"));
        AssertNear(new Vector4(0f, 0.7703f, -0.6376f, 0f), Shader.GetGlobalVector("_LightDirection_night"));

        // Sixty more frames move the manager on to Night. ForceDay is then expected to put the
        // blend global straight back to 0.
        Host.Frames(60);
        Assert.Equal(DayNightManager.DayNightState.Night, DayNightManager.GetState());
        switcher.ForceDay();
        Assert.Equal(0f, Shader.GetGlobalFloat("_lerpDayNight"));

        // Destroying the switcher and stepping one frame is expected to return the static manager
        // to Day.
        Object.Destroy(switcher.gameObject);
        Host.Frame();
        Assert.Equal(DayNightManager.DayNightState.Day, DayNightManager.GetState());
    }

    [Fact]
    public void AStaticSceneSetsItsGlobalsAndSectorLightmapsComeAndGo()
    {
        // Clears the colour first, so the Afternoon value read below must have been written by the
        // static scene in its first frame.
        Shader.SetGlobalVector("_LightColor", default);
        Texture2D[] maps = Maps(2);
        // With real-time updates off, the switcher applies its globals and hands each lightmap to
        // the renderer at the same index.
        LightMapGlobalSwitcher switcher = Switcher(false, maps);
        Host.Frame();

        Assert.Equal(Afternoon, Shader.GetGlobalColor("_LightColor"));
        Assert.Same(maps[0], NightMap(switcher, 0));
        Assert.Same(maps[1], NightMap(switcher, 1));
        AssertNear(new Vector4(0f, -0.6547f, 0.7559f, 0f), switcher.GetLightDirection());
        AssertNear(new Vector4(0f, 0.5377f, -0.8432f, 0f), Shader.GetGlobalVector("_LightDirection"));

        Texture2D[] more = Maps(3);
        // Adding three maps to two returns 4, the index of the last one added. more[1] therefore
        // lands at renderer 3.
        Assert.Equal(4, switcher.AddLightMaps(more));
        Assert.Same(maps[0], NightMap(switcher, 0));
        Assert.Same(more[1], NightMap(switcher, 3));
        // Adding ten more is capped. The array ends at MAX_LIGHT_MAPS entries, and the returned
        // index is the last slot, MAX_LIGHT_MAPS - 1.
        Assert.Equal((int)ShaderValues.MAX_LIGHT_MAPS - 1, switcher.AddLightMaps(Maps(10)));
        Assert.Equal((int)ShaderValues.MAX_LIGHT_MAPS, switcher.nightLightmapColor.Length);

        // Removing three keeps the first two original maps in place and shortens the array by
        // three.
        switcher.RemoveLightMaps(0, 3);
        Assert.Equal(maps, switcher.nightLightmapColor.Take(2));
        Assert.Equal((int)ShaderValues.MAX_LIGHT_MAPS - 3, switcher.nightLightmapColor.Length);
        Shader.SetGlobalTexture("_NightLM", maps[0]);
        // A count past the array's length is expected to leave the array null and also clear the
        // global "_NightLM" texture set just above.
        switcher.RemoveLightMaps(0, 99);
        Assert.Null(switcher.nightLightmapColor);
        Assert.Null(Shader.GetGlobalTexture("_NightLM"));
    }

    [Fact]
    public void InTheEditorSwitchingRealTimeOffRestoresTheCycle()
    {
        // Runs the switcher as outside play mode.
        Application.isPlaying = false;
        LightMapGlobalSwitcher switcher = Switcher(true, Maps(2));
        Host.Frame();
        Light day = switcher.realTimeLightSettings.lightsReferences.day;
        // A manual intensity change is expected to survive frames while real-time updating is on.
        // Turning it off resets the lamps to 1, the car's sunrise lamp included, and re-applies
        // the lightmaps.
        day.intensity = 0.3f;

        Host.Frame();
        Assert.Equal(0.3f, day.intensity);
        switcher._updateRealTime = false;
        Host.Frame();
        Assert.Equal(1f, day.intensity);
        Assert.Equal(1f, switcher.carRealTimeSettings.lightsReferences.sunrise.intensity);
        Assert.Same(switcher.nightLightmapColor[0], NightMap(switcher, 0));
    }

    [Fact]
    public void TheLabelShowsEachChangeWhileEnabled()
    {
        // The label component sits on the same object as its Text and writes into it.
        Text text = new GameObject("Label").AddComponent<Text>();
        UIDayNightStateText label = text.gameObject.AddComponent<UIDayNightStateText>();

        // Moving the static manager to its next state is expected to update the label at once.
        // Once disabled, the label no longer follows changes.
        DayNightManager.NextState();
        Assert.Equal(" State : Day", text.text);
        label.enabled = false;
        DayNightManager.NextState();
        Assert.Equal(" State : Day", text.text);
    }

    // The HD switcher with its four lightmap roots and phase colours, a 10 s phase (40 frames).
    private static LightMapGlobalSwitcherHD SwitcherHD()
    {
        // The HD switcher depends on the scene, analytics and graphics managers, so they are
        // placed first. GraphicsData supplies the three skybox values later read back as
        // "_SkyboxLightenTW1".
        Place<ManagerScenes>("Scenes");
        GetInstallerPlugin.installerPackageName = "com.android.vending";
        Place<ManagerAnalytics>("Analytics");
        Place<GraphicsManager>("Graphics", g => g.graphicsData = new GraphicsData { skyboxLighten = 1f, skyboxLightenNoon = 0.7f, skyboxLightenNight = 0.2f });
        return Place<LightMapGlobalSwitcherHD>("LightmapsHD", s =>
        {
            // A 10 s phase at the 0.25 s frames used by the HD tests takes 40 frames.
            s.stateDuration = 10f;
            s.realTimeEnvironmetLight = Lamp("Env", 50f, Color.white);
            s.envLightsSettings = Lamps();
            // A single directional entry carries the ambient colour and intensity. The editor test
            // expects them as RenderSettings.ambientLight and reflectionIntensity.
            s.envLightsSettings.directionalLds = new[] { new LightsReferences.DirectionalLd { ambientColor = Afternoon, ambienceIntensity = 0.6f } };
            s.dayLightmapObjects = new GameObject("DayMaps");
            s.afternoonLightMapObjects = new GameObject("AfternoonMaps");
            s.nightLightmapObjects = new GameObject("NightMaps");
            s.sunriseLightmapObjects = new GameObject("SunriseMaps");
            s.colorNightFog = Color.blue;
            s.colorNightShadow = Color.cyan;
            s.colorAfternoonFog = Afternoon;
        });
    }

    /// <summary>
    /// Lists only the active lightmap roots, in day, afternoon, night, sunrise order, to check that
    /// a phase shows just its own root.
    /// </summary>
    private static GameObject[] Roots(LightMapGlobalSwitcherHD s) =>
        new[] { s.dayLightmapObjects, s.afternoonLightMapObjects, s.nightLightmapObjects, s.sunriseLightmapObjects }.Where(r => r.activeSelf).ToArray();

    [Fact]
    public void TheHDCycleStepsItsPhasesAndTheSwitcherAppliesThem()
    {
        LightMapGlobalSwitcherHD switcher = SwitcherHD();
        // 40 frames × 0.25 s = 10 s, one full phase, after which the switcher is in DayToAfternoon
        // with the real-time light still on.
        Host.Frames(40, 0.25f);
        Assert.Equal(DayNightManagerHD.DayNightState.DayToAfternoon, switcher.currentTransitionState);
        Assert.True(switcher.realTimeEnvironmetLight.enabled);

        // A second phase reaches Afternoon. That is the first phase to log a design event, and it
        // sets the skybox to skyboxLightenNoon (0.7) and fog to the afternoon colour.
        Host.Frames(40, 0.25f);
        Assert.Equal(DayNightManagerHD.DayNightState.Afternoon, DayNightManagerHD.GetState());
        Assert.Equal(new[] { "Afternoon_started" }, GameAnalytics.DesignEvents.Select(e => e.Key));
        Assert.Equal(0.7f, Shader.GetGlobalFloat("_SkyboxLightenTW1"));
        Assert.Equal(new[] { switcher.afternoonLightMapObjects }, Roots(switcher));
        Assert.Equal(Afternoon, RenderSettings.fogColor);

        // Two more phases (80 frames) reach Night. Fog and shadow take the night colours, only the
        // night root stays active, the real-time light turns off and the skybox uses
        // skyboxLightenNight (0.2).
        Host.Frames(80, 0.25f);
        Assert.Equal(DayNightManagerHD.DayNightState.Night, switcher.currentTransitionState);
        Assert.Equal(Color.blue, RenderSettings.fogColor);
        Assert.Equal(Color.cyan, RenderSettings.subtractiveShadowColor);
        Assert.Equal(Color.cyan, Shader.GetGlobalColor("_ShadowColor"));
        Assert.Equal(new[] { switcher.nightLightmapObjects }, Roots(switcher));
        Assert.False(switcher.realTimeEnvironmetLight.enabled);
        Assert.Equal(0.2f, Shader.GetGlobalFloat("_SkyboxLightenTW1"));

        // A sunrise phase starts as far in as the game clock is from 25; the clock ends the night
        // at 25, so the phase lasts a whole phase.
        Host.Frames(40, 0.25f);
        Assert.Equal((25f, 0f), (GameTimer.TimerHh, switcher.stateDuration));
        // 39 frames (9.75 s) leave the manager in NightToSunrise. The 40th frame completes the 10
        // s and reaches Sunrise.
        Host.Frames(39, 0.25f);
        Assert.Equal(DayNightManagerHD.DayNightState.NightToSunrise, DayNightManagerHD.GetState());
        Host.Frame(0.25f);
        Assert.Equal(DayNightManagerHD.DayNightState.Sunrise, DayNightManagerHD.GetState());

        // In the main menu the switcher keeps the phase it shows.
        ManagerScenes.Instance._currentScene = Scenes.LV_01Main;
        // Forcing the shown phase back to Day while in LV_01Main is expected to stick through a
        // frame, with the day root the only one active.
        switcher.currentTransitionState = DayNightManagerHD.DayNightState.Day;
        Host.Frame();
        Assert.Equal(DayNightManagerHD.DayNightState.Day, switcher.currentTransitionState);
        Assert.Equal(new[] { switcher.dayLightmapObjects }, Roots(switcher));

        // A sector scene's switcher follows the main one.
        LightMapGlobalSwitcherHD sector = Place<LightMapGlobalSwitcherHD>("SectorHD", s =>
        {
            // An additive scene's switcher uses one object for all four roots. After a frame it is
            // expected to point at the main switcher's roots instead.
            s.sceneIsAdditive = true;
            s.realTimeEnvironmetLight = Lamp("SectorEnv", 50f, Color.white);
            s.dayLightmapObjects = s.afternoonLightMapObjects = s.nightLightmapObjects = s.sunriseLightmapObjects = new GameObject("SectorMaps");
        });
        Host.Frame();
        Assert.Same(switcher.nightLightmapObjects, sector.nightLightmapObjects);
    }

    [Fact]
    public void InTheEditorTheHDSwitcherShowsDayAndLightsBlendBySegment()
    {
        // Outside play mode the HD switcher is expected to show day and apply the directional
        // entry's ambient values straight away, without a frame.
        Application.isPlaying = false;
        LightMapGlobalSwitcherHD switcher = SwitcherHD();
        Assert.Equal(new[] { switcher.dayLightmapObjects }, Roots(switcher));
        Assert.Equal(Afternoon, RenderSettings.ambientLight);
        Assert.Equal(0.6f, RenderSettings.reflectionIntensity);

        // Four lights with intensities 0, 1, 2 and 3 make the blend position visible in the
        // result.
        Light[] lights = Enumerable.Range(0, 4).Select(i => Lamp("L" + i, 0f, Color.white)).ToArray();
        for (int i = 0; i < 4; i++) lights[i].intensity = i;
        Light final = Lamp("Final", 0f, Color.white);
        // A blend of 0.6 is expected to give 2.4, which sits 0.4 of the way from the third light
        // (2) to the fourth (3).
        LerpUtils.LerpDirLights(lights, 0.6f, ref final);
        Assert.Equal(2.4f, final.intensity, 4);
        // A blend past 1 is expected to give the last light's intensity, 3, and not run past it.
        LerpUtils.LerpDirLights(lights, 1.2f, ref final);
        Assert.Equal(3f, final.intensity);
    }

    [Fact]
    public void TheCarAmbientDimsPastOneAndAHalfAndRestoresAtOne()
    {
        // The car switcher shares this lamp set, so the test can read intensities it changes.
        LightsReferences lamps = Lamps();
        CarGlobalSwitcherHD car = Place<CarGlobalSwitcherHD>("CarLights", c =>
        {
            c.realTimeCarLight = Lamp("CarLight", 40f, Color.white);
            c.carLightsSettings = lamps;
            // The car light is expected to use only layer 9 (1 << 9) in normal conditions.
            c.carLightLayer = 1 << 9;
            c.colorAfternoonAmbient = Afternoon;
        });
        // With real-time off, the first frame resets the night lamp from 0.2 to 1, turns the car
        // light off and sets "_AmbientColorCar" to the afternoon colour.
        lamps.night.intensity = 0.2f;
        Host.Frame();
        Assert.Equal(1f, lamps.night.intensity);
        Assert.False(car.realTimeCarLight.enabled);
        Assert.Equal(1 << 9, car.realTimeCarLight.cullingMask);
        Assert.Equal(Afternoon, Shader.GetGlobalColor("_AmbientColorCar"));

        car._updateRealTime = true;
        // At a blend of 1.6 the car light is expected to take every layer (-1) and all four lamps
        // go to 0.
        car.lerpDayNight = 1.6f;
        Host.Frame();
        Assert.Equal(-1, car.realTimeCarLight.cullingMask);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { lamps.day, lamps.afternoon, lamps.night, lamps.sunrise }.Select(l => l.intensity));
        // Back at 0.8 the mask returns to layer 9 and the lamps are restored to 1.
        car.lerpDayNight = 0.8f;
        Host.Frame();
        Assert.Equal(1 << 9, car.realTimeCarLight.cullingMask);
        Assert.Equal(1f, lamps.sunrise.intensity);

        // Switched off, the lights are reset once.
        lamps.day.intensity = 0.4f;
        car._updateRealTime = false;
        Host.Frame();
        Assert.Equal(1f, lamps.day.intensity);
    }

    [Fact]
    public void TheGarageCarLightIsTheFlattenedDayLight()
    {
        // The garage component sits on the settings object and reads its day light, which is
        // pitched 60 degrees.
        RealTimeLightSettings settings = Settings("Garage");
        settings.gameObject.AddComponent<UpdateGarageCarLight>();
        Host.Frame();
        // Flattening the day light's direction is expected to leave (0, 0, -1), and the day light
        // is switched off to intensity 0.
        AssertNear(new Vector4(0f, 0f, -1f, 0f), Shader.GetGlobalVector("_LightDirection_car"));
        Assert.Equal(0f, settings.dayLight.intensity);

        // With no day light, the component is still expected to write the same flattened direction
        // after the global has been cleared.
        settings.dayLight = null;
        Shader.SetGlobalVector("_LightDirection_car", default);
        Host.Frame();
        AssertNear(new Vector4(0f, 0f, -1f, 0f), Shader.GetGlobalVector("_LightDirection_car"));
    }

    /// <summary>
    /// A collider parented under a vehicle object, so a trigger can trace it back to that vehicle's
    /// VehicleController.
    /// </summary>
    private static Collider Part(GameObject vehicle)
    {
        Collider part = new GameObject("Part").AddComponent<CapsuleCollider>();
        part.transform.SetParent(vehicle.transform);
        return part;
    }

    [Fact]
    public void TheAirportCountsSendersAndLetsTheVehicleGoAFrameAfterItLeaves()
    {
        // Two sender children forward trigger messages to the airport. SendMessage below calls
        // their handlers directly, without physics.
        AirportTrigger airport = Place<AirportTrigger>("Airport");
        GameObject[] senders = Enumerable.Range(0, 2).Select(i => new GameObject("Sender" + i)).ToArray();
        foreach (GameObject s in senders) { s.AddComponent<AirportTriggerSender>(); s.transform.SetParent(airport.transform); }
        GameObject car = new GameObject("Car");
        VehicleController vehicle = car.AddComponent<VehicleController>();
        GameObject otherCar = new GameObject("Other");
        otherCar.AddComponent<VehicleController>();
        Collider body = Part(car), wheels = Part(car), other = Part(otherCar);
        Host.Frame();
        // Reads the airport's private "vehicle" field by reflection to see which vehicle it holds.
        FieldInfo kept = typeof(AirportTrigger).GetField("vehicle", BindingFlags.Instance | BindingFlags.NonPublic);

        // Body and wheels of one car through the same sender count as one. A part of a second car
        // is not counted while the first is held.
        senders[0].SendMessage("OnTriggerEnter", body);
        senders[0].SendMessage("OnTriggerEnter", wheels);
        senders[0].SendMessage("OnTriggerEnter", other);
        Assert.Equal(1, airport.numTriggersInside);
        Assert.Same(vehicle, kept.GetValue(airport));
        // The same body through the other sender raises the count to 2, so the count depends on
        // the sender and not only on the vehicle.
        senders[1].SendMessage("OnTriggerEnter", body);
        Assert.Equal(2, airport.numTriggersInside);

        senders[1].SendMessage("OnTriggerExit", body);
        senders[0].SendMessage("OnTriggerExit", body);
        Assert.Equal(1, airport.numTriggersInside);
        // The count only reaches 0 when the last part leaves through sender 0, and the vehicle is
        // still held until the next frame clears it.
        senders[0].SendMessage("OnTriggerExit", wheels);
        Assert.Equal(0, airport.numTriggersInside);
        Assert.Same(vehicle, kept.GetValue(airport));
        Host.Frame();
        Assert.Null(kept.GetValue(airport));
    }

    [Fact]
    public void LookAndShaderQualityFollowTheProfile()
    {
        // Profile 0 gets a module with the look effects off and profile 2 one with LUT and
        // vignette on.
        PerformanceTable table = StartScene.PerformanceTable();
        PostProcessModule off = ScriptableObject.CreateInstance<PostProcessModule>();
        PostProcessModule on = ScriptableObject.CreateInstance<PostProcessModule>();
        on.AIM_LUT_Enabled = on.AIM_Vignette_Enabled = true;
        table.profiles[0].modules.Add(off);
        table.profiles[2].modules.Add(on);
        // The performance manager is placed before the LUT so profile changes reach the look
        // component.
        PerformanceManager manager = Place<PerformanceManager>("Performance", p => p.performanceTable = table);
        Texture2D lut = new Texture2D(256, 16);
        AIM_LUT look = Place<AIM_LUT>("LUT", l => { l.lutTexture = lut; l.intenstiy = 0.8f; l.surface = 2f; l.vigColor = Color.red; });
        Host.Frame();
        // Under the starting profile no LUT is set and its intensity is 0.
        Assert.Null(Shader.GetGlobalTexture("_LUT"));
        Assert.Equal(0f, Shader.GetGlobalFloat("_LUT_Intensity"));

        // Switching to profile 2 pushes the LUT texture, intensity, vignette surface and colour
        // into the shader globals.
        manager.SetManualProfile(2);
        Assert.Same(lut, Shader.GetGlobalTexture("_LUT"));
        Assert.Equal(0.8f, Shader.GetGlobalFloat("_LUT_Intensity"));
        Assert.Equal(2f, Shader.GetGlobalFloat("_Vignette_Surface"));
        Assert.Equal(Color.red, Shader.GetGlobalColor("_Vignette_Color"));
        // With the look component disabled, going back to profile 0 is expected to leave the last
        // LUT global in place.
        look.enabled = false;
        manager.SetManualProfile(0);
        Assert.Same(lut, Shader.GetGlobalTexture("_LUT"));

        GenerateNeutralLUT neutral = Place<GenerateNeutralLUT>("Neutral", g => g.dims = 4);
        Place<ShaderLODSwitcher>("LOD", s => s.lod = ShaderLODSwitcher.ShaderLODLevel.High);
        Host.Frame();
        // The High level is expected to set the global maximum shader LOD to 400.
        Assert.Equal(400, Shader.globalMaximumLOD);
        // A neutral LUT of size 4 lays four 4×4 slices side by side, giving 16×4.
        Assert.Equal((16, 4), (neutral.tex2D.width, neutral.tex2D.height));
        Color[] pixels = neutral.tex2D.GetPixels();
        // Red runs along each slice, green up, blue from slice to slice.
        Assert.Equal(new Color(1f / 3f, 2f / 3f, 1f, 1f), pixels[2 * 16 + 3 * 4 + 1]);
        // The last pixel is the top-right corner of the last slice, where all three channels are
        // 1.
        Assert.Equal(new Color(1f, 1f, 1f, 1f), pixels[pixels.Length - 1]);
    }
}
