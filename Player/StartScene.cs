// The start scene (Scenes.LV_00Start, build index 0) as its scene file would hold it: the
// persistent object with the game's manager singletons and their serialized fields, and the
// loader that moves on to the next scene. Fields are set while the object is inactive, so each
// Awake sees them, as when Unity loads a scene.
using System.Linq;
using UnityEngine;

public static class StartScene
{
    public static GameObject Create()
    {
        TextAsset economy = Resources.Load<TextAsset>("EconomyData");
        GameObject managers = new GameObject("Managers");
        managers.SetActive(false);
        managers.AddComponent<Persistent>();
        managers.AddComponent<ManagerData>().jsonEconomy = economy;
        managers.AddComponent<ManagerPlayerData>();
        managers.AddComponent<ManagerSaveGame>();
        managers.AddComponent<StateAppManager>();
        managers.AddComponent<ManagerChallengeData>();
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
        managers.AddComponent<ManagerAnalytics>();
        managers.AddComponent<RemoteConfigInstanceInitializer>();
        managers.AddComponent<RemoteConfig>();
        managers.AddComponent<ManagerAds>().adsService = managers.AddComponent<Galdara.Ads.AdMobAdsService>();
        managers.AddComponent<ManagerTime>().internetTimeUtiliy = managers.AddComponent<InternetTimeUtility>();
        managers.AddComponent<ManagerNotifications>();
        managers.SetActive(true);

        GameObject loader = new GameObject("SceneLoader");
        loader.SetActive(false);
        loader.AddComponent<SceneLoader>().scene = Scenes.LV_01Main;
        loader.SetActive(true);
        return managers;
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
}
