/*
 * Tests for the game's services, run offline on the simulated host: analytics routing, remote
 * config, Crashlytics, ads, countdowns, internet time, the daily clock and local notifications.
 * The constructor, which xUnit runs before each test, records every Unity log message and clears
 * the static events and service records the tests assert on, so no test sees another's events.
 * Network tests use loopback listeners and real time through RunUntil. Other tests reset the host
 * and start the scene again inside a single test to model a new launch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CrossPromotionCenter.Android;
using Galdara.Ads;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : World
{
    private readonly List<(string text, LogType type)> log = new List<(string, LogType)>();

    public ServicesTests()
    {
        // Every log message is kept with its type, so tests can look for errors, exceptions and
        // specific messages.
        Application.logMessageReceived += (text, stack, type) => log.Add((text, type));
        // Marks the network unreachable, so services take their offline paths unless a test serves
        // a request itself.
        Application.internetReachability = NetworkReachability.NotReachable;
        RemoteConfig.RemoteConfigReaded = null;
        InternetTimeUtility.InternetAvailable = null;
        InternetTimeUtility.InternetTimeIsReady = null;
        TimeManager.OnNewDay = null;
        TimeManager.OnElapsedTime = null;
        GameAnalytics.DesignEvents.Clear();
        GameAnalytics.BusinessEvents.Clear();
        Amplitude.Instance.loggedEvents.Clear();
        CrossPromoCenter.Instance.Scheduled.Clear();
    }

    [Fact]
    public void AnalyticsSendsWhatPassesTheLegitRuleAndRevenueInCents()
    {
        StartScene.Create();
        ManagerAnalytics analytics = ManagerAnalytics.instance;

        // The Amplitude key is checked against the constant once the start scene has set it up.
        Assert.Equal(Constants.GetAmplitudeID(), Amplitude.Instance.apiKey);
        analytics.FireStartApp(false);
        analytics.FireStartGame(CarID.car_001, "free_ride");
        analytics.FireStartChallenge(ChallengeID.radar_2, ChallengeType.radar, "city");
        analytics.LogEvent("Day_started");

        // Not installed by a store, so only start_app (which ignores the rule) is sent; the
        // geo-IP look-up failed offline, so Amplitude gets nothing.
        var sent = Assert.Single(GameAnalytics.DesignEvents);
        Assert.Equal("start_app", sent.Key);
        Assert.Equal(false, sent.Value["is_legit"]);
        Assert.Empty(Amplitude.Instance.loggedEvents);

        // 19.99 is sent as 1999 cents, with the product id as the item type.
        new GameAnalitycsController().LogRevenue("EUR", "bigpack", 19.99, "receipt", "signature");
        GameAnalytics.BusinessEvent revenue = Assert.Single(GameAnalytics.BusinessEvents);
        Assert.Equal(1999, revenue.amount);
        Assert.Equal("bigpack", revenue.itemType);
    }

    [Fact]
    public void AStoreInstallSendsNamedEventsToAmplitudeOnlyInItsCountriesWithTheGraphicsProfile()
    {
        // Models a fresh launch: the host is reset, the install source and geo-IP country are set,
        // and remote ads data allows Amplitude only for ES before the scene's six setup frames
        // run.
        void Start(string country)
        {
            Host.Quit();
            Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
            GetInstallerPlugin.installerPackageName = "com.android.vending";
            IPLocationUtil.country = country;
            StartScene.Create();
            RemoteConfigInstanceInitializer.instance.remoteConfigData.remote_ads_android = new[] { new AdsData { amplitude_countries = new[] { "ES" } } };
            Host.Frames(6);
            ManagerAnalytics.instance.LogEvent("Night_started");
        }

        // From FR the event reaches GameAnalytics only.
        Start("FR");
        Assert.Contains(GameAnalytics.DesignEvents, e => e.Key == "Night_started");
        Assert.Empty(Amplitude.Instance.loggedEvents);

        // From ES it also reaches Amplitude, which then has the graphics profile index as a user
        // property.
        Start("ES");
        Assert.Contains(Amplitude.Instance.loggedEvents, e => e.Key == "Night_started");
        Assert.Equal(PerformanceManager.instance.GetActualProfileIndex(), Amplitude.Instance.userProperties["graphic_settings"]);
    }

    [Fact]
    public void ConversionsSpeakThisGamesValues()
    {
        Assert.Equal(ChallengeType_Original.Radar, AnalyticsConversor.ChallengeTypeToOriginal(ChallengeType.radar));
        Assert.Equal(ChallengeType_Original.Crashable, AnalyticsConversor.ChallengeTypeToOriginal(ChallengeType.destruction));
        Assert.Equal(CarUnlockedBy_Original.challenges_Trial, AnalyticsConversor.ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID.trial_3));
        Assert.Equal(CarUnlockedBy_Original.challenges_DEFAULT, AnalyticsConversor.ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID.radar_1));
        Assert.Equal(ManagerAnalytics.Camera_Use.wheel, AnalyticsConversor.GetCameraUseFromCameraView(GameplayCameraView.LeftFrontWheelCamera));
        Assert.Equal(Rewards_Original.hourly, AnalyticsConversor.GetRewardsOriginal(RewardType.time));
        Assert.Equal("destruction_4", AnalyticsConversor.ChallengeIDToOriginalChallengeID(ChallengeID.destruction_4));
        // An unknown product id falls back to 4.99.
        Assert.Equal(4.99, AnalyticsConversor.GetPriceReferenceFromProductID("com.game.unknown"));
        Assert.Equal(0.99, AnalyticsConversor.GetPriceReferenceFromProductID("removeadsoffer"));
        // Bucket bounds are inclusive (in inches of the distance).
        Assert.Equal(new[] { 0, 1, 5, 6 }, new[] { 0.25f, 0.26f, 25f, 26f }.Select(AnalyticsConversor.ConvertMetersToWELDALORMilestones));
    }

    [Fact]
    public void RemoteConfigOfflineKeepsItsDefaultsAndRaisesBothEvents()
    {
        int staticRaised = 0;
        RemoteConfig.RemoteConfigReaded += () => staticRaised++;
        StartScene.Create();
        // The ads data and the pre-build flag are set before the offline fetch finishes, and they
        // are still there afterwards.
        RemoteConfigInstanceInitializer.instance.remoteConfigData.remote_ads_android = new[] { new AdsData { version = 7, ecds_i_pause = true } };
        RemoteConfigInstanceInitializer.instance.remoteConfigData.preBuildItems = true;
        // Loading is at 20 per cent right after the scene starts and at 80 once the failed fetch
        // has been handled.
        Assert.Equal(20, AppInit.percentLoading);

        Host.Frames(6);
        // The static event is raised once, the config counts as read, and the failure is logged.
        Assert.Equal(1, staticRaised);
        Assert.True(RemoteConfig.instance.isRemoteConfigReaded);
        Assert.Equal(80, AppInit.percentLoading);
        Assert.Equal(7, RemoteConfig.instance.GetRemoteConfigAdsData().version);
        Assert.True(RemoteConfig.instance.GetRemoteConfigAdsData().ecds_i_pause);
        Assert.Contains(log, l => l.text.StartsWith("FirebaseRemoteConfig: fetch failed"));
        Assert.Contains(GameAnalytics.DesignEvents, e => e.Key == "start_app");

        // A minute into the scene the pre-built items are made, once.
        Host.Frames(200, 1f / 3f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Garage_PreBuildItems>());
        Assert.DoesNotContain(log, l => l.type == LogType.Exception || l.type == LogType.Error);
    }

    [Fact]
    public void RemoteConfigReadsAnswerTheAdsDataDefaults()
    {
        FirebaseRemoteConfig config = Place<FirebaseRemoteConfig>("Firebase");
        // Reflection sets a private key field so the countdown flag is read under a test key.
        typeof(FirebaseRemoteConfig).GetField("weldalor_i_in_game_countdown_key", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(config, "ads_countdown_test");
        var data = new AdsData { ecds_i_in_game_countdown = true, android8_1_filters = new Android8_1_Filters { crashlytics = true } };
        int raised = 0;
        config.RemoteConfigReaded += () => raised++;

        // Init doesn't raise the event during the call; it comes within the next five frames.
        config.Init(data);
        Assert.Equal(0, raised);
        Host.Frames(5);

        Assert.Equal(1, raised);
        Assert.True(data.ecds_i_in_game_countdown);
        Assert.True(data.android8_1_filters.crashlytics);
        // The test key answers true, from the data passed to Init; a key with a true fallback also
        // answers true.
        Assert.True(FirebaseRemoteConfig.GetBool("ads_countdown_test", false));
        Assert.True(FirebaseRemoteConfig.GetBool(Vars.Not_Cancellable.ToString(), true));
    }

    [Fact]
    public void CrashlyticsOfflineGoesToTheMainSceneAndTheTesterThrowsEverySixtyUpdates()
    {
        // Offline, Crashlytics set-up moves on to the main scene within two frames.
        Place<CrashlyticsInit>("Crashlytics");
        Host.Frames(2);
        Assert.Equal("LV_01Main", SceneManager.GetActiveScene().name);

        Place<CrashlyticsTester>("Tester");
        // The tester throws on its sixtieth update and again on the hundred-and-twentieth, so
        // there are two exceptions in all.
        Host.Frames(59);
        Assert.DoesNotContain(log, l => l.type == LogType.Exception);
        Host.Frames(1);
        Assert.Single(log, l => l.type == LogType.Exception && l.text.Contains("Crashlytics test exception"));
        Host.Frames(60);
        Assert.Equal(2, log.Count(l => l.type == LogType.Exception));
    }

    [Fact]
    public void OfflineAdsFailToShowAndGrantNothing()
    {
        Place<RemoteConfigInstanceInitializer>("Initializer");
        Place<RemoteConfig>("RemoteConfig");
        GameObject go = new GameObject("Ads");
        go.SetActive(false);
        var service = go.AddComponent<AdMobAdsService>();
        // The ads manager is given this service before the object wakes.
        go.AddComponent<ManagerAds>().adsService = service;
        var failed = new List<AdType>();
        service.OnAdShowFailed += failed.Add;
        service.OnAdFetchFailed += failed.Add;
        go.SetActive(true);
        // The service initialises when its object activates; failures reported during start-up are
        // then dropped.
        Assert.True(service.initialized);
        failed.Clear();

        bool closed = false, rewarded = false, notRewarded = false;
        // Offline, the interstitial and the video each report two failures and the banner one; no
        // close, reward or no-reward callback runs.
        ManagerAds.instance.ShowInterstitial(Network_Placement.internal_i_pause, Network_Analytic_Placement.i_pause, () => closed = true);
        ManagerAds.instance.ShowVideoReward(Network_Placement.internal_r_store, () => rewarded = true, () => notRewarded = true);
        ManagerAds.instance.ShowBanner(Network_Placement.internal_b_common);
        Assert.Equal(new[] { AdType.Interstitial, AdType.Interstitial, AdType.Video, AdType.Video, AdType.Banner }, failed);
        Assert.False(closed || rewarded || notRewarded);
        // The banner counts as active but never loaded.
        Assert.True(service.IsBannerActive());
        Assert.False(service.IsBannerLoaded());

        // The countdown interstitial is tried only when the remote config switches it on.
        failed.Clear();
        ManagerAds.instance.ShowNewInterstitialAdWithCountdown();
        Assert.Empty(failed);
        RemoteConfig.instance.LoadData(new AdsData { ecds_i_in_game_countdown = true });
        ManagerAds.instance.ShowNewInterstitialAdWithCountdown();
        Assert.Equal(AdType.Interstitial, failed[0]);
    }

    [Fact]
    public void CountdownsFireOnceAndKeepTheirTimeWhilePausedOrFrozen()
    {
        int fired = 0, adFired = 0;
        var countdown = new Countdown(1f, () => fired++);
        var ad = new AdCountdown(1f, () => adFired++);
        var chrono = new Chronometer();
        chrono.Start();
        // Each frame is 0.1 s and both timers are checked after it.
        void Run(int frames)
        {
            for (int i = 0; i < frames; i++) { Host.Frame(0.1f); countdown.CheckTime(); ad.CheckTime(); }
        }

        // After 0.5 s both are paused for a second, which doesn't count: 0.9 s after resuming
        // neither has fired, and at 1.1 s each fires once.
        Run(5);
        countdown.Pause();
        ad.Freeze();
        Run(10);
        Assert.Equal(0, fired + adFired);
        countdown.Resume();
        ad.UnFreeze();
        Run(4);
        Assert.Equal(0, fired + adFired);
        Run(2);
        Assert.Equal(1, fired);
        Assert.Equal(1, adFired);
        // Neither fires again, and the countdown is over; the chronometer was never paused, so it
        // counts all 41 frames, 4.1 s.
        Run(20);
        Assert.Equal(1, fired);
        Assert.True(countdown.over);
        Assert.Equal(4.1f, chrono.GetElapsedTime(), 3);

        // Restarting counts from zero again, so 1.1 s later it fires a second time.
        countdown.Restart();
        Run(11);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void InternetTimeComesFromTheFirstServerThatAnswersElseThereIsNoInternet()
    {
        // A port with nothing listening, so requests to it fail.
        int closedPort = FreePort();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The test server accepts one connection, reads the request and answers with an empty 200
        // response whose Date header carries the time.
        Task server = Task.Run(async () =>
        {
            using TcpClient client = await listener.AcceptTcpClientAsync();
            NetworkStream stream = client.GetStream();
            await stream.ReadAsync(new byte[4096]);
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nDate: Tue, 01 Jan 2030 10:00:00 GMT\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            await stream.WriteAsync(answer);
        });
        var states = new List<bool>();
        int ready = 0;
        InternetTimeUtility utility = Place<InternetTimeUtility>("Time");
        // The closed server is listed first, so the time can only come from the second.
        utility.SetTimeServers(new[] { $"http://localhost:{closedPort}/", $"http://localhost:{((IPEndPoint)listener.LocalEndpoint).Port}/" });
        InternetTimeUtility.InternetAvailable += states.Add;
        InternetTimeUtility.InternetTimeIsReady += () => ready++;

        // One availability report, true, and the time read is within five seconds of the served
        // date.
        RunUntil(() => ready > 0);
        listener.Stop();
        Assert.Equal(new[] { true }, states);
        Assert.True(utility.HasTimeFromInternet());
        Assert.InRange((utility.GetTimeFromInternet() - new DateTime(2030, 1, 1, 10, 0, 0, DateTimeKind.Utc)).TotalSeconds, 0, 5);

        // With only the closed server left, the next check, after the frames below, reports false.
        utility.SetTimeServers(new[] { $"http://localhost:{closedPort}/" });
        Host.Frames(10 * 30);
        RunUntil(() => states.Count > 1);
        Assert.Equal(new[] { true, false }, states);
        Assert.False(utility.currentInternetState);
    }

    [Fact]
    public void TimeManagerStartsANewDayOnANewDateAndHandsOnElapsedTime()
    {
        // The stored last date is yesterday, so placing the manager starts a new day at once, and
        // today becomes the stored date.
        PlayerPrefs.SetString(ManagerTime.LAST_DATE_KEY, DateTime.Now.AddDays(-1).ToString("o"));
        int newDays = 0;
        var elapsed = new List<float>();
        TimeManager.OnNewDay += () => newDays++;
        TimeManager.OnElapsedTime += elapsed.Add;

        ManagerTime manager = Place<ManagerTime>("Time");
        Assert.Equal(1, newDays);
        Assert.Equal(DateTime.Today, ((DateTime)manager.GetData()).Date);

        // After 31 frames one elapsed value of 1 is handed on; a pause and resume hands on
        // another, with no new day.
        Host.Frames(31);
        Assert.Equal(new[] { 1f }, elapsed);
        Host.SendApplicationPause(true);
        Host.SendApplicationPause(false);
        Assert.Equal(2, elapsed.Count);
        Assert.Equal(1, newDays);

        // The next launch, the same day, is no new day.
        Host.Quit();
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        Place<ManagerTime>("Time");
        Assert.Equal(1, newDays);
    }

    [Fact]
    public void NotificationsAreScheduledPerSettingsItemAndOpenOnTheMap()
    {
        ManagerNotifications notifications = Place<ManagerNotifications>("Notifications");
        // Pausing schedules one notification, id 1, with its icon, its delay and a "Drive" action
        // button.
        Host.SendApplicationPause(true);
        CrossPromoCenter.ScheduledNotification scheduled = Assert.Single(CrossPromoCenter.Instance.Scheduled);
        Assert.Equal((1, "icon_small.png", 86400), (scheduled.Id, scheduled.SmallIcon, scheduled.Delay));
        Assert.Equal("Drive", scheduled.ActionButtons[0]);

        // Opened while the map's scene is not loaded: it finds the map's object in the active scene.
        new GameObject("CrossPromotionMap_Root");
        CrossPromoCenter.Instance.Open(1);
        Assert.Contains(log, l => l.text == "CompleteX");

        // Resuming cancels what was scheduled.
        Host.SendApplicationPause(false);
        Assert.Empty(CrossPromoCenter.Instance.Scheduled);

        // With no map selected, Init schedules nothing and logs an error.
        Resources.Load<CrossPromotionMapsSettings>("Cross_Promotion_Maps_Settings").MapSelected = null;
        AimLocalNotification.Init();
        Assert.Empty(CrossPromoCenter.Instance.Scheduled);
        Assert.Contains(log, l => l.type == LogType.Error && l.text.StartsWith("A CP Map must be selected"));
    }

    /// <summary>
    /// Binds port 0 so the system picks a free port, then stops, leaving that port unused.
    /// </summary>
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Frames while a request is out on the network, in real time, up to a few seconds.
    private static void RunUntil(Func<bool> done)
    {
        // Gives up after ten seconds, so a failed request ends the wait instead of hanging the
        // test.
        DateTime limit = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < limit)
        {
            Host.Frame();
            // The short sleep lets the network task make progress between frames.
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void TheAdToastCountsDownAroundTheInterstitialAndRaisesPreAndPost()
    {
        StartScene.Create();
        Host.Frame();
        // Clears the static pre and post events before the toast is built.
        UIAdToast.PreInterstitialState = UIAdToast.PostInterstitialState = null;
        UIAdToast toast = Place<UIAdToast>("AdToast", t =>
        {
            t.gameObject.AddComponent<Canvas>();
            t.gameObject.AddComponent<GraphicRaycaster>();
            t.gameObject.AddComponent<CanvasGroup>();
            t.lbCountdown = new GameObject("Countdown").AddComponent<Text>();
        });
        Host.Frame();
        int pre = 0, post = 0;
        UIAdToast.PreInterstitialState += () => pre++;
        UIAdToast.PostInterstitialState += () => post++;

        // Showing raises the pre event once, sets the ads toggle, and starts at "Ad in 3" with the
        // label hidden.
        toast.Show();
        Assert.Equal("Ad in 3", toast.lbCountdown.text);
        Assert.Equal((1, 0), (pre, post));
        Assert.True(ManagerAds.instance.newFixToggle.Value);
        Assert.False(toast.lbCountdown.enabled);
        // After 1.1 s the label reads "Ad in 2".
        Host.Frames(11, 0.1f);
        Assert.Equal("Ad in 2", toast.lbCountdown.text);
        // Raising the not-cancellable event shows the label.
        BrireVio.Events.Subscriptions.NotCancellableAd.Raise();
        Assert.True(toast.lbCountdown.enabled);
        // One second later the toast has turned itself off and raised the post event once.
        Host.Frames(10, 0.1f);
        Assert.False(toast.gameObject.activeSelf);
        Assert.Equal((1, 1), (pre, post));
    }
}
