// The start scene (Scenes.LV_00Start, build index 0) as its scene file would hold it: the
// persistent object with the game's manager singletons and their serialized fields, and the
// loader that moves on to the next scene. Fields are set while the object is inactive, so each
// Awake sees them, as when Unity loads a scene.
using System.Linq;
using Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.Audio;

public static class StartScene
{
    public static GameObject Create()
    {
        TextAsset economy = Resources.Load<TextAsset>("EconomyData");
        GameObject managers = new GameObject("Managers");
        managers.SetActive(false);
        managers.AddComponent<Persistent>();
        managers.AddComponent<ManagerData>().jsonEconomy = economy;
        // The store's items registered with the billing service, from the catalogue just loaded.
        managers.AddComponent<PurchaseManager>();
        // The save game loads first, so the player's data knows a first session; its saves go to the cloud too.
        managers.AddComponent<ManagerSaveGame>().useCloud = true;
        managers.AddComponent<ManagerPlayerData>();
        // One entry per bundle of the economy; each takes its bundle's cars and price at Awake.
        managers.AddComponent<ManagerBundlesData>().bunldesInfoList = JsonUtility.FromJson<EconomyData>(economy.text).car_bundles
            .Select(row => new BundlesInfo { bundleID = (BundleID)System.Enum.Parse(typeof(BundleID), row.bundle_id) }).ToList();
        managers.AddComponent<StateAppManager>();
        managers.AddComponent<ManagerChallengeData>();
        managers.AddComponent<ManagerSocial>().socialController = managers.AddComponent<GooglePlayController>();
        // The inspector holds one entry per car of the economy, with its price row.
        managers.AddComponent<ManagerCarInfo>().carInfoList = new CarsQuery(JsonUtility.FromJson<EconomyData>(economy.text).car_prices).carPrices
            .Select(carPrice => new CarInfo { carID = carPrice.car_id, carPrice = carPrice }).ToList();
        managers.AddComponent<PerformanceManager>().performanceTable = PerformanceTable();
        managers.AddComponent<QualityManager>();
        managers.AddComponent<ManagerLocalization>().localizationTxt = Resources.Load<TextAsset>("Localization");
        managers.AddComponent<ManagerCSV>();
        GameObject performance = new GameObject("AutoPerformance") { tag = "Performance" };
        performance.AddComponent<AutoPerformance>();
        performance.transform.SetParent(managers.transform);
        GameObject profileText = new GameObject("PerformanceText");
        profileText.AddComponent<UnityEngine.UI.Text>();
        profileText.AddComponent<PerformanceText>();
        profileText.transform.SetParent(managers.transform);
        // The game's map with its persistent sector scene; its sectors are loaded by their triggers.
        managers.AddComponent<ManagerScenes>().currentGameMode = new GameMode { mode = GameMode.Mode.Free, map = Scenes.LV_02Game, addictionalScene = Scenes.LA_02_Persistent };
        managers.AddComponent<MapScenesManager>();
        managers.AddComponent<SyncSceneController>();
        managers.AddComponent<MainTitleFlow>();
        managers.AddComponent<ManagerAnalytics>().graphicsDetector = managers.GetComponent<PerformanceManager>();
        managers.AddComponent<RemoteConfigInstanceInitializer>();
        managers.AddComponent<RemoteConfig>();
        managers.AddComponent<ManagerAds>().adsService = managers.AddComponent<Galdara.Ads.AdMobAdsService>();
        managers.AddComponent<ManagerTime>().internetTimeUtiliy = managers.AddComponent<InternetTimeUtility>();
        managers.AddComponent<ManagerNotifications>();
        AddAudio(managers);
        // This build's debug features: none on.
        managers.AddComponent<ManagerDebug>().so = ScriptableObject.CreateInstance<BuildCreatorProperties>();
        managers.AddComponent<AIM_IngameLog>();
        ConfigurationData configuration = managers.AddComponent<ConfigurationManager>().configurationData;
        configuration.EnableChallengeSystem = true;
        // This build sells credits in the store and shows ads.
        configuration.EnableIAP = configuration.EnableSellCurrency = configuration.EnableAds = true;
        Rewards(managers.AddComponent<ManagerRewards>(), JsonUtility.FromJson<EconomyData>(economy.text));
        managers.AddComponent<ManagerBlueprint>();
        // The back key and the popups it asks before running an action (idle: none is showing).
        managers.AddComponent<BackButton>();
        managers.AddComponent<TransitionManager>();
        managers.AddComponent<BuyLapPopup>();
        managers.AddComponent<GarazePopups>();
        managers.AddComponent<DifficultyPopup>();
        managers.AddComponent<ManagerTargetRatio>();
        // Cloud save on Google Play Games, signed in through its platform; the leaderboards on the same service.
        managers.AddComponent<GPCloudController>().savedFileName = "SaveGame";
        managers.AddComponent<CloudManager>();
        managers.AddComponent<ManagerLeaderboard>().leaderboardController = new GPLeaderboardController();
        // No career is running; the leaderboard button asks.
        managers.AddComponent<CareerManager>();
        managers.SetActive(true);

        GameObject loader = new GameObject("SceneLoader");
        loader.SetActive(false);
        loader.AddComponent<SceneLoader>().scene = Scenes.LV_01Main;
        loader.SetActive(true);
        return managers;
    }

    // The rewards as the inspector holds them, from the economy's rows: the kilometres and the
    // seconds of the retention rewards, and each day with its options.
    public static void Rewards(ManagerRewards rewards, EconomyData economy)
    {
        MissionsIF km = economy.retention_reward.First(row => row.reward_type == "km_reward");
        MissionsIF time = economy.retention_reward.First(row => row.reward_type == "time_reward");
        rewards.distanceRewardInfo = new DistanceRewardInfo { rewardID = km.save_reward_id, rewardType = RewardType.distance, reward = km.reward, totalDistance = km.condition_value * 1000f };
        rewards.timeRewardInfo = new TimeRewardInfo { rewardID = time.save_reward_id, rewardType = RewardType.time, reward = time.reward, time = time.condition_value };
        rewards.dailyRewardInfos = economy.daily_reward.Select(row => new DailyRewardInfo
        {
            rewardID = row.save_reward_id, rewardType = RewardType.daily, day = row.day,
            option1 = Option(row.reward_type_1, row.reward_value_1), option2 = Option(row.reward_type_2, row.reward_value_2),
        }).ToArray();
    }

    private static DaylyReward_Option Option(string type, string value)
    {
        if (type == "currency") return new DaylyReward_Option { type = DailyReward_OptionType.Currency, currency = int.Parse(value) };
        if (type == "car") return new DaylyReward_Option { type = DailyReward_OptionType.Car, carID = (CarID)System.Enum.Parse(typeof(CarID), value) };
        return new DaylyReward_Option { type = DailyReward_OptionType.None };
    }

    // The performance table asset: three profiles, lowest first, each with its five modules
    // that write the engine's settings.
    public static PerformanceTable PerformanceTable()
    {
        PerformanceTable table = ScriptableObject.CreateInstance<PerformanceTable>();
        table.targetFPS = 30;
        table.minFPS = 20;
        table.maxFPS = 60;
        table.profiles = new System.Collections.Generic.List<Profile>
        {
            NewProfile("Low", 20, 1024, 512, 1200, 100f, ShadowQuality.Disable, ShadowResolution.Low, 0f, TextureModule.TextureQuality.HalfRes, 0.5f, 200),
            NewProfile("Medium", 25, 2048, 1024, 1600, 200f, ShadowQuality.HardOnly, ShadowResolution.Medium, 40f, TextureModule.TextureQuality.FullRes, 1f, 300),
            NewProfile("High", 28, 3072, 2048, 2000, 300f, ShadowQuality.All, ShadowResolution.High, 80f, TextureModule.TextureQuality.FullRes, 1.5f, 600),
        };
        return table;
    }

    private static Profile NewProfile(string name, int minFPS, int ram, int vRam, int cpu, float fogEnd, ShadowQuality shadows, ShadowResolution shadowResolution,
        float shadowDistance, TextureModule.TextureQuality texture, float lodBias, int shaderLOD)
    {
        FogModule fog = ScriptableObject.CreateInstance<FogModule>();
        fog.fogEnabled = true;
        fog.fogMode = FogMode.Linear;
        fog.fogStartDistance = fogEnd / 3f;
        fog.fogEndDistance = fogEnd;
        ShadowModule shadow = ScriptableObject.CreateInstance<ShadowModule>();
        shadow.shadows = shadows;
        shadow.shadowmaskMode = ShadowmaskMode.Shadowmask;
        shadow.shadowResolution = shadowResolution;
        shadow.shadowDistance = shadowDistance;
        TextureModule textures = ScriptableObject.CreateInstance<TextureModule>();
        textures.textureQuality = texture;
        GeometryModule geometry = ScriptableObject.CreateInstance<GeometryModule>();
        geometry.lodBias = lodBias;
        ShaderModule shader = ScriptableObject.CreateInstance<ShaderModule>();
        shader.shaderLOD = shaderLOD;
        return new Profile
        {
            nameId = name,
            minFPS = minFPS,
            maxFPS = 60,
            hardwareParams = new ProfileHardwareParams { ram = ram, vRam = vRam, processorFrequency = cpu },
            modules = new System.Collections.Generic.List<ProfileModule> { fog, shadow, textures, geometry, shader },
        };
    }
    // The audio proxy starts the menu music; its manager and the five controllers sit on children,
    // with the mixer, the sources and pools, and tables of placeholder clips (blank, of a length).
    private static void AddAudio(GameObject managers)
    {
        BriteTiaProxy proxy = managers.AddComponent<BriteTiaProxy>();
        proxy.autoRun = proxy.autoRun_Music = true;
        proxy.start_music_theme = MUSIC_ZONE.Menu;
        proxy.volume = Volumes();
        proxy.volume.ui = 1f;
        proxy.volume.ads = 0f;
        ManagerAudio manager = proxy.managerAudioInstance = Child(managers, "ManagerAudio").AddComponent<ManagerAudio>();
        manager.masterAudioMixer = new AudioMixer { name = "MasterMixer" };
        manager.volumeConfiguration = Volumes();
        manager.volumeConfiguration.id_parameter_fx_ui = "FxUI";
        manager.volumeConfiguration.id_parameter_fx_gameplay = "FxGameplay";
        manager.volumeConfiguration.id_parameter_fx_ambient = "FxAmbient";
        manager.volumeConfiguration.id_parameter_music = "Music";
        manager.volumeConfiguration.id_parameter_car_fx = "CarFx";

        GameObject ui = Child(manager.gameObject, "UI");
        UI_AudioController uiController = manager.ui_AudioControllerManager = ui.AddComponent<UI_AudioController>();
        uiController.SourceFX = ui.AddComponent<AudioSource>();
        uiController.SourceMusic = ui.AddComponent<AudioSource>();
        uiController.soundsArray = new[] { UI_SOUND_TYPE.Popup, UI_SOUND_TYPE.ButtonClick, UI_SOUND_TYPE.NewCarUnlocked }
            .Select(type => new UI_SOUND { uiSoundType = type, clips = new[] { Clip("Audio/UI/" + type, 1f) } }).ToArray();

        GameObject music = Child(manager.gameObject, "Music");
        Music_AudioController musicController = manager.music_AudioControllerManager = music.AddComponent<Music_AudioController>();
        musicController.audioSource = music.AddComponent<AudioSource>();
        musicController.audioSourceFadeOut = music.AddComponent<AudioSource>();
        musicController.fadeTime = 2f;
        musicController.musicZoneArray = new[] { MUSIC_ZONE.Menu, MUSIC_ZONE.Gameplay }
            .Select(zone => new Music_Data { music_Zone = zone, clips = new[] { Clip("Audio/Music/" + zone + "1", 120f), Clip("Audio/Music/" + zone + "2", 120f) } }).ToArray();

        GameObject ambient = Child(manager.gameObject, "Ambient");
        Ambient_AudioController ambientController = manager.ambient_AudioControllerManager = ambient.AddComponent<Ambient_AudioController>();
        ambientController.audioSource = ambient.AddComponent<AudioSource>();
        ambientController.fadeTime = 2f;
        ambientController.ambientZoneArray = new[] { AMBIENT_ZONE.Menu, AMBIENT_ZONE.Gameplay, AMBIENT_ZONE.Example1 }
            .Select(zone => new Ambient_Data { ambient_Zone = zone, clips = new[] { Clip("Audio/Ambient/" + zone, 60f) } }).ToArray();

        GameplayFX_AudioController gameplayFX = manager.gameplayFX_AudioControllerManager = Pooled<GameplayFX_AudioController>(manager.gameObject, "GameplayFX");
        gameplayFX.soundsArray = new[] { GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Flash, GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Blueprint_obtain, GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Sound_Workshop_Door, GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Challenge_checkpoint }
            .Select(type => new GameplayFX_SOUND { sound_Type = type, clips = new[] { Clip("Audio/GameplayFX/" + type, 1f) } }).ToArray();
        manager.playerFX_AudioControllerManager = Pooled<PlayerFX_AudioController>(manager.gameObject, "PlayerFX");
    }

    private static VolumeConfiguration Volumes() => new VolumeConfiguration
    {
        min = -80f, max = 0f, fx_ui_value = true, fx_gameplay_value = true, music_value = true, sound_value = true,
    };

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // A controller with its template source and a pool of four sources on children.
    private static T Pooled<T>(GameObject parent, string name) where T : BriteTiaController
    {
        GameObject holder = Child(parent, name);
        T controller = holder.AddComponent<T>();
        controller.audioSource = holder.AddComponent<AudioSource>();
        controller.audioSourcePool = new AudioSourcePool();
        for (int i = 0; i < 4; i++) controller.audioSourcePool.audioSources.Add(Child(holder, name + "Source" + i).AddComponent<AudioSource>());
        return controller;
    }

    private static AudioClip Clip(string path, float seconds) => AudioClip.Create(path, (int)(seconds * 44100), 2, 44100, false);
}
