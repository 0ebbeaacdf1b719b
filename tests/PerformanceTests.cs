/*
 * Checks the performance profile system along with several startup and settings components.
 * PerformanceManager, built by StartScene.Create, picks a profile from the saved quality key or
 * from SystemInfo, applies it to shadows, fog, textures and shader LOD, and can lower it after
 * measuring the frame rate. PerformanceTable and ModuleSetup are also tested on their own. Later
 * facts cover debug-only objects, vsync and store switches, the traffic counter GUI, localization
 * and its fallback, remote CSV sheets offline, and the language, music, controls and units huts
 * saving into the default player record. Facts that change global values such as Application
 * fields or SystemInfo restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrireVio.Utils;
using Optimousimize;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PerformanceTests : World
{
    /// <summary>
    /// Subscribes a handler that appends each message of the given type to the returned list, so a
    /// fact can assert on messages logged after the call.
    /// </summary>
    private static List<string> Collect(LogType type)
    {
        var lines = new List<string>();
        Application.logMessageReceived += (text, stack, t) => { if (t == type) lines.Add(text); };
        return lines;
    }

    /// <summary>
    /// Sends a pointer click through ExecuteEvents to the object's click handlers, such as a
    /// Button, with event data that has no EventSystem.
    /// </summary>
    private static void Click(Component target) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

    [Fact]
    public void TheSavedChoiceIsAppliedAndManualChoicesAreClamped()
    {
        // Quality key 2 is read at startup. Index 2 sets the fog end to 300, all shadows at
        // distance 80 and a maximum shader LOD of 600, and the change event fires once.
        PlayerPrefs.SetInt(QualityManager.QualityKey, 2);
        int changes = 0;
        PerformanceManager.OnPerformanceProfileChanged += () => changes++;
        StartScene.Create();
        Host.Frame();
        PerformanceManager manager = PerformanceManager.Instance;

        Assert.Equal(2, manager.GetActualProfileIndex());
        Assert.Equal(1, changes);
        Assert.Equal(300f, RenderSettings.fogEndDistance);
        Assert.Equal(ShadowQuality.All, QualitySettings.shadows);
        Assert.Equal(80f, QualitySettings.shadowDistance);
        Assert.Equal(600, Shader.globalMaximumLOD);
        Assert.Equal(80f, manager.GetModule<ShadowModule>().shadowDistance);

        // Manual profile 0 sets the texture limit to 1 and moves shadows off All.
        manager.SetManualProfile(0);
        Assert.Equal(1, QualitySettings.masterTextureLimit);
        Assert.False(QualitySettings.shadows == ShadowQuality.All);
        // Index 5 ends up as index 2, with texture limit 0. The mode is now Manual, and the
        // startup apply plus the two manual calls give 1 + 2 = 3 change events.
        manager.SetManualProfile(5);
        Assert.Equal(2, manager.GetActualProfileIndex());
        Assert.Equal(0, QualitySettings.masterTextureLimit);
        Assert.Equal(PerfomanceMode.Manual, manager.GetState());
        Assert.Equal(3, changes);
    }

    [Fact]
    public void WithoutASavedChoiceTheHardwarePicksAndWithoutATableTheErrorIsLogged()
    {
        // With no saved key, the profile comes from the values set next: a 90 fps target, 3072 MB
        // of video memory and 4096 MB of system memory pick index 1, Medium.
        PlayerPrefs.DeleteKey(QualityManager.QualityKey);
        Application.targetFrameRate = 90;
        SystemInfo.graphicsMemorySize = 3072;
        SystemInfo.systemMemorySize = 4096;
        SystemInfo.graphicsDeviceName = "Mali-G52";
        List<string> errors = Collect(LogType.Error);
        try
        {
            StartScene.Create();
            Host.Frame();
            Assert.Equal(1, PerformanceManager.Instance.GetActualProfileIndex());
            Assert.Equal("Medium", PerformanceManager.Instance.GetActualProfile().nameId);

            // A manager placed without a performance table logs this error.
            Place<PerformanceManager>("NoTable");
            Assert.Contains("Performance table not found on PerformanceManager.", errors);
        }
        finally
        {
            // These are process-wide values, restored so later facts start from the defaults.
            Application.targetFrameRate = -1;
            SystemInfo.graphicsDeviceName = "Null Device";
        }
    }

    [Fact]
    public void AMeasuredLowFrameRateDropsToTheLowestProfile()
    {
        PlayerPrefs.SetInt(QualityManager.QualityKey, 2);
        StartScene.Create();
        Host.Frame();
        PerformanceManager manager = PerformanceManager.Instance;
        Text title = GameObject.Find("PerformanceText").GetComponent<Text>();

        // Every frame lasts 0.1 s, which is 10 fps. The title shows High after 15 frames and the
        // index is still 2 after 305. After 325 frames it has fallen to 0 and shadows are
        // disabled.
        manager.StartMeasurement();
        Host.Frames(15, 0.1f);
        Assert.Equal("High", title.text);
        Host.Frames(290, 0.1f);
        Assert.Equal(2, manager.GetActualProfileIndex());
        Host.Frames(20, 0.1f);
        Assert.Equal(0, manager.GetActualProfileIndex());
        Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
    }

    [Fact]
    public void TheTableLooksUpProfilesAndPicksTheHighestTheHardwareMeets()
    {
        PerformanceTable table = StartScene.PerformanceTable();

        // GetProfile returns null outside the table's indices, here for 9 and −1.
        Assert.Null(table.GetProfile(9));
        Assert.Null(table.GetProfile(-1));
        Assert.Same(table.profiles[1], table.GetProfile(1));
        // Profile 1 has a shadow module at distance 40 and no AA module, for which null is
        // returned.
        Assert.Equal(40f, table.GetProfileModule<ShadowModule>(table.profiles[1]).shadowDistance);
        Assert.Null(table.GetProfileModule<AAModule>(table.profiles[1]));

        // 2048 RAM, 1024 VRAM and 1800 processor frequency meet Medium, which is applied at once
        // with hard shadows only. 8192 RAM, with the other fields zero, meets High. 512 RAM meets
        // no profile despite the high values elsewhere, so the result is null.
        Profile picked = table.ApplyProfileByHardware(new ProfileHardwareParams { ram = 2048, vRam = 1024, processorFrequency = 1800 });
        Assert.Equal("Medium", picked.nameId);
        Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);
        Assert.Equal("High", table.ApplyProfileByHardware(new ProfileHardwareParams { ram = 8192 }).nameId);
        Assert.Null(table.ApplyProfileByHardware(new ProfileHardwareParams { ram = 512, vRam = 4096, processorFrequency = 3000 }));
    }

    [Fact]
    public void DiscoveryListsEachConcreteModuleTypeOnce()
    {
        ModuleSetup setup = ScriptableObject.CreateInstance<ModuleSetup>();
        // Called twice to check that a repeat call adds no duplicates: each of the nine module
        // types appears exactly once and every entry is selected.
        setup.GetModuleTypeList();
        setup.GetModuleTypeList();

        List<Type> types = setup.fullModuleConfiguration.Select(c => c.moduleType.Type).ToList();
        foreach (Type module in new[] { typeof(FogModule), typeof(GeometryModule), typeof(ShaderModule), typeof(ShadowModule), typeof(TextureModule), typeof(AAModule), typeof(PostProcessModule), typeof(ScreenModule), typeof(AimSequencerModule) })
            Assert.Single(types, module);
        Assert.Equal(9, types.Count);
        Assert.True(setup.fullModuleConfiguration.All(c => c.selected));
        // Contains accepts a Type both for the configuration list and for a list of
        // SerializableType. ProfileModule is not among the discovered types.
        Assert.True(setup.fullModuleConfiguration.Contains(typeof(FogModule)));
        Assert.False(setup.fullModuleConfiguration.Contains(typeof(ProfileModule)));
        Assert.True(new List<SerializableType> { new SerializableType(typeof(ShaderModule)) }.Contains(typeof(ShaderModule)));
    }

    [Fact]
    public void TheDebugHudAppliesProfilesAndShowsTheFrameRate()
    {
        PlayerPrefs.SetInt(QualityManager.QualityKey, 2);
        StartScene.Create();
        Host.Frames(2);
        Color lowColour = new Color(1f, 0f, 0f, 1f);
        // After Low is applied, the Medium button's background shows this low colour.
        Place<Optimousimize_Profile_Manager>("Optimizer", m => m.screenQualityProfileManager.low = lowColour);
        GameObject prefab = new GameObject("ProfileButton");
        var button = prefab.AddComponent<PerformanceProfileButtonDebug>();
        button.profileButton = prefab.AddComponent<Button>();
        button.background = prefab.AddComponent<Image>();
        button.profileName = new GameObject("Name").AddComponent<Text>();
        button.profileName.transform.SetParent(prefab.transform);
        // Registered so the HUD can instantiate the button prefab when building its list.
        Host.RegisterPrefab("ProfileButton", prefab);
        PerformanceProfileDebug hud = Place<PerformanceProfileDebug>("HUD", h =>
        {
            h.profileButtonPrefab = button;
            h.currentProfile = new GameObject("Profile").AddComponent<Text>();
            h.currentFPS = new GameObject("FPS").AddComponent<Text>();
            h.buttonContainer = new GameObject("Buttons").transform;
        });
        try
        {
            Host.Frame();
            var buttons = UnityEngine.Object.FindObjectsOfType<PerformanceProfileButtonDebug>();
            // The non-empty names sort to Auto, Auto, Full, Low, Medium, and the container ends up
            // with 7 children.
            Assert.Equal(new[] { "Auto", "Auto", "Full", "Low", "Medium" }, buttons.Select(b => b.profileName.text).Where(t => t != "").OrderBy(t => t));
            Assert.Equal(7, hud.buttonContainer.childCount);

            // Clicking Low applies index 0, and the label reads Low with a trailing space.
            Click(buttons.First(b => b.profileName.text == "Low").profileButton);
            Assert.Equal(0, PerformanceManager.Instance.GetActualProfileIndex());
            Assert.Equal("Low ", hud.currentProfile.text);
            Assert.Equal(lowColour, buttons.First(b => b.profileName.text == "Medium").background.color);

            // Auto switches the label. The frame-rate text then reads 60 after 1900 frames at 59.6
            // fps, and 99, not 144, after 300 frames at 144 fps.
            Click(buttons.First(b => b.profileName.text == "Auto").profileButton);
            Assert.Equal("Auto", hud.currentProfile.text);
            Host.Frames(1900, 1f / 59.6f);
            Assert.Equal("60", hud.currentFPS.text);
            Host.Frames(300, 1f / 144f);
            Assert.Equal("99", hud.currentFPS.text);
        }
        finally
        {
            Host.Quit();
        }
    }

    [Fact]
    public void DebugObjectsGoWhenCheatsAreOffOrTheBuildIsARelease()
    {
        // With a fresh BuildCreatorProperties asset, the FPS checker is destroyed and both the
        // profile debug checker and the device-only object are switched off.
        Place<ManagerDebug>("Debug", d => d.so = ScriptableObject.CreateInstance<BuildCreatorProperties>());
        FPSChecker fps = Place<FPSChecker>("FPS");
        PerformanceProfileDebugChecker checker = Place<PerformanceProfileDebugChecker>("ProfileDebug");
        GameObject device = Place<DisableOnDevice>("DeviceOnly").gameObject;
        GameObject debugBuild = Place<DisableOnRelease>("DebugBuild").gameObject;
        // isDebugBuild is false only while Release is placed. Release ends up off while DebugBuild
        // stays on, even though the flag is restored before any frame runs.
        Debug.isDebugBuild = false;
        GameObject release = Place<DisableOnRelease>("Release").gameObject;
        Debug.isDebugBuild = true;
        Host.Frames(2);

        // The == null check uses Unity's equality, which is true for a destroyed component.
        Assert.True(fps == null);
        Assert.False(checker.gameObject.activeSelf);
        Assert.False(device.activeSelf);
        Assert.True(debugBuild.activeSelf);
        Assert.False(release.activeSelf);
    }

    [Fact]
    public void StartTurnsVsyncOffKeepsTheAndroidObjectsAndCountsTheTraffic()
    {
        // Placing VsyncCount sets 1 to 0 at once. The store switcher then activates the android
        // objects, including the inactive one, and deactivates the other list.
        QualitySettings.vSyncCount = 1;
        GameObject android = new GameObject("Android"), amazon = new GameObject("Amazon");
        android.SetActive(false);
        Place<VsyncCount>("Vsync");
        Place<AmazonGameobjectSwitcher>("Store", s => { s.androidGameObjects = new[] { android }; s.amazonGameObjects = new[] { amazon }; });
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.True(android.activeSelf);
        Assert.False(amazon.activeSelf);

        // The target of 20 shows from the start, but the current-count label reads 0 at first and
        // 12 only after 30 more frames.
        TSTrafficSpawner spawner = new GameObject("Traffic").AddComponent<TSTrafficSpawner>();
        spawner.desiredVehicleCount = 20;
        spawner.currentVehicleCount = 12;
        Place<GUIOptions>("Counter", g => g.spawner = spawner);
        Host.Frames(2);
        Assert.Equal(new[] { "Current Cars:", "Target Cars:", "0", "20" }, Host.GUILabels);
        Host.Frames(30);
        Assert.Equal(new[] { "Current Cars:", "Target Cars:", "12", "20" }, Host.GUILabels);
    }

    [Fact]
    public void TextsFollowTheDeviceLanguageAndMissingKeysShowThemselves()
    {
        // A French system language picks the French text and raises OnLocalized once.
        List<string> warnings = Collect(LogType.Warning);
        int localized = 0;
        LocalizationManager.OnLocalized = () => localized++;
        TextAsset table = Resources.Load<TextAsset>("Localization");
        Application.systemLanguage = SystemLanguage.French;
        Place<ManagerPlayerData>("Profile");
        try
        {
            LocalizationManager french = Place<ManagerLocalization>("French", m => m.localizationTxt = table);
            Host.Frame();
            Assert.Equal("Obtenir des crédits", french.GetLocalizedText("str_home_get_credits"));
            Assert.Equal(1, localized);
            // A missing key returns the key itself and logs a warning naming it.
            Assert.Equal("no_such_key", french.GetLocalizedText("no_such_key"));
            Assert.Contains("Localization key not found: no_such_key", warnings);

            // The prefix search finds 8 shop entries. The texts array is indexed by the Language
            // enum, so EN gives the English name.
            LocalizationData.LocalizationElement[] packs = french.GetLocalizationElementsByKeyPrefix("str_iap_shop_");
            Assert.Equal(8, packs.Length);
            Assert.Equal("Mini pack", packs[0].texts[(int)LocalizationManager.Language.EN]);

            // A Japanese system language yields the English text. The French manager is destroyed
            // and a frame runs before the next one is placed.
            Application.systemLanguage = SystemLanguage.Japanese;
            UnityEngine.Object.Destroy(french.gameObject);
            Host.Frame();
            Assert.Equal("Get credits", Place<ManagerLocalization>("Other", m => m.localizationTxt = table).GetLocalizedText("str_home_get_credits"));
        }
        finally
        {
            // Restores the process-wide language so later facts see English.
            Application.systemLanguage = SystemLanguage.English;
        }
    }

    [Fact]
    public void RemoteSheetsFailOfflineAndTheLoaderGoes()
    {
        List<string> warnings = Collect(LogType.Warning);
        ManagerCSV csv = Place<ManagerCSV>("CSV");
        // The loader object is gone within 40 frames.
        GameObject loader = Place<LoadLocalization>("Loader").gameObject;
        Host.Frames(40);
        Assert.True(loader == null);

        // Pumps frames with a 10 ms sleep each until both sheet warnings have arrived, or until 30
        // s of wall time have passed.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (warnings.Count(w => w.StartsWith("CSV sheet ")) < 2 && clock.Elapsed.TotalSeconds < 30)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(10);
        }
        // Offline, both the Misiones and the Localization sheets fail and no sheet is stored.
        Assert.Contains(warnings, w => w.StartsWith("CSV sheet Misiones not loaded"));
        Assert.Contains(warnings, w => w.StartsWith("CSV sheet Localization not loaded"));
        Assert.Empty(csv.sheets);
    }

    /// <summary>
    /// Seeds the persistent defaults (Spanish, music at 0.4, metric and wheel) before the start
    /// scene is created, so the default record starts with them. Returns that record after two
    /// frames.
    /// </summary>
    private static PlayerInfo_DAO StartWithSettings()
    {
        PlayerInfo_Persistent._currentLanguage = LocalizationManager.Language.ES;
        PlayerInfo_Persistent._musicVolume = 0.4f;
        PlayerInfo_Persistent._units = UnitSystem.Metric;
        PlayerInfo_Persistent._controlType = ControlType.Wheel;
        StartScene.Create();
        Host.Frames(2);
        return ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;
    }

    [Fact]
    public void TheLanguageAndMusicHutsSaveTheirSettings()
    {
        PlayerInfo_DAO record = StartWithSettings();
        Sprite es = Resources.Load<Sprite>("Flags/ES"), en = Resources.Load<Sprite>("Flags/EN"), fr = Resources.Load<Sprite>("Flags/FR");
        UILanguageHut language = Place<UILanguageHut>("Language", h =>
        {
            h.spFlag = new GameObject("Flag").AddComponent<Image>();
            h.languages = new[]
            {
                new UILanguage { language = LocalizationManager.Language.ES, spFlag = es },
                new UILanguage { language = LocalizationManager.Language.EN, spFlag = en },
                new UILanguage { language = LocalizationManager.Language.FR, spFlag = fr },
            };
        });
        Host.Frame();
        Assert.Same(es, language.spFlag.sprite);
        // ChangeLanguage steps through the languages array in order and wraps: ES to EN, then to
        // FR and back to ES, updating the flag and the saved language each time.
        language.ChangeLanguage();
        Assert.Equal(LocalizationManager.Language.EN, record.currentLanguage);
        Assert.Same(en, language.spFlag.sprite);
        Assert.Equal("Get credits", LocalizationManager.Instance.GetLocalizedText("str_home_get_credits"));
        language.ChangeLanguage();
        language.ChangeLanguage();
        // A freshly constructed record reads ES, which shows the change was saved.
        Assert.Equal(LocalizationManager.Language.ES, new PlayerInfo_DAO().currentLanguage);
        Assert.Same(es, language.spFlag.sprite);

        var volumes = new List<float>();
        record.MusicVolumeChange += volumes.Add;
        Slider slider = new GameObject("Music").AddComponent<Slider>();
        // The slider is wired to the hut by hand. The hut sets it to the saved 0.4 without raising
        // MusicVolumeChange; moving it to 0.7 saves the value and raises the event once.
        Place<UIMusicHut>("MusicHut", h => { h.slMusic = slider; slider.onValueChanged.AddListener(_ => h.OnValueChanged()); });
        Assert.Equal(0.4f, slider.value);
        Assert.Empty(volumes);
        slider.value = 0.7f;
        Assert.Equal(0.7f, record.musicVolume);
        Assert.Equal(new[] { 0.7f }, volumes);

        // A new start shows the language saved in the settings.
        Host.Quit();
        // NONE clears the static default, so after Reset the Spanish text can only come from the
        // saved settings.
        PlayerInfo_Persistent._currentLanguage = LocalizationManager.Language.NONE;
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        StartScene.Create();
        Host.Frame();
        Assert.Equal("Conseguir créditos", LocalizationManager.Instance.GetLocalizedText("str_home_get_credits"));
    }

    [Fact]
    public void TheControlsAndUnitsHutsSaveTheirSettings()
    {
        PlayerInfo_DAO record = StartWithSettings();
        UIControl[] controls = new[] { ControlType.Wheel, ControlType.Buttons }.Select(c =>
        {
            UIControl control = new GameObject(c.ToString()).AddComponent<UIControl>();
            control.control = c;
            return control;
        }).ToArray();
        UIControlsHut controlsHut = Place<UIControlsHut>("Controls", h => h.controls = controls);
        // Selecting Buttons saves it both in the record and in the static control type.
        controlsHut.SelectControl(ControlType.Buttons);
        Assert.Equal(ControlType.Buttons, record.controlType);
        Assert.Equal(ControlType.Buttons, CarController_Persistent.CONTROL_TYPE);

        int changed = 0;
        var announced = new List<UnitSystem>();
        UIUnitSystemHut.UnitsChanged = () => changed++;
        record.UnitSystemChanged += announced.Add;
        // Metric shows Machine. Each ChangeUnitSystem toggles the system: the first call switches
        // to Imperial and Human and raises UnitsChanged and UnitSystemChanged once; the second
        // switches the label back.
        UIUnitSystemHut units = Place<UIUnitSystemHut>("Units", h => h.lbUnit = new GameObject("Label").AddComponent<Text>());
        Assert.Equal("Machine", units.lbUnit.text);
        units.ChangeUnitSystem();
        Assert.Equal(UnitSystem.Imperial, record.units);
        Assert.Equal("Human", units.lbUnit.text);
        Assert.Equal(1, changed);
        Assert.Equal(new[] { UnitSystem.Imperial }, announced);
        units.ChangeUnitSystem();
        Assert.Equal("Machine", units.lbUnit.text);
    }
}
