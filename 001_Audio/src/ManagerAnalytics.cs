/*
 * Routes the game's analytics to Amplitude and GameAnalytics as a singleton. Awake decides whether
 * the install came from a listed store installer and starts an IP country look-up. Analytics start
 * only once both the remote config has been read and the look-up has ended, in either order. At
 * that point the country is checked against a remote list, user properties are pushed and
 * start_app is sent once. Typed Fire methods build a string-keyed dictionary from DataIds pairs
 * and pass it to FireEvent, which filters by legit install, country and event type before sending.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using BrireVio.Utils;


public class ManagerAnalytics : Singleton<ManagerAnalytics>
{
    /// <summary>
    /// Starts as invalid_country, so nothing goes to Amplitude until StartAnalytic has checked the
    /// country. Only valid_country and invalid_country are assigned in this class.
    /// </summary>
    private ManagerAnalytics.TypeOfUser user;
    private bool initiated;
    /// <summary>
    /// True only when the installer package name is in STORE_INSTALLERS. While false, every event
    /// except start_app is dropped.
    /// </summary>
    private bool isLegit;
    /// <summary>
    /// Reused across refreshes: each push overwrites keys in this same dictionary and hands the
    /// same instance to Amplitude.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> userProperties;
    private IPLocationUtil ipLocation;
    private bool ipLocated;
    private GetInstallerPlugin getInstallerPlugin;
    private AmplitudeAnalitycsController amplitudeController;
    private GameAnalitycsController gameAnalyticsController;
    public ABIPrebuildTask abiPrebuildTask;
    public PerformanceManager graphicsDetector;
    /// <summary>
    /// Guards start_app. A later StartAnalytic, such as after another remote config read, only
    /// refreshes the country filter and user properties.
    /// </summary>
    private bool startAppLaunched;
    /// <summary>
    /// Set by FireStartGame and cleared by FireFlyFeature, which limits spawn_button to one per
    /// started game.
    /// </summary>
    private bool canSendFlyMetric;
    /// <summary>
    /// The country the IP look-up gave; null while unknown.
    /// </summary>
    private string country;

    /// <summary>
    /// Installers that are app stores: only an install from one of them is legit.
    /// </summary>
    private static readonly string[] STORE_INSTALLERS = { "com.android.vending", "com.amazon.venezia" };

    public override void Awake()
    {
        base.Awake();
        // A duplicate instance stops here, so only the kept singleton creates the service
        // controllers and starts an IP look-up.
        if (instance != this) return;
        userProperties = new Dictionary<string, object>();
        user = TypeOfUser.invalid_country;
        amplitudeController = new AmplitudeAnalitycsController();
        gameAnalyticsController = new GameAnalitycsController();
        getInstallerPlugin = new GetInstallerPlugin();
        // An installer name that is not listed, null included, gives -1 from IndexOf and so a
        // non-legit install.
        isLegit = System.Array.IndexOf(STORE_INSTALLERS, getInstallerPlugin.GetInstallerPackageName()) >= 0;
        ipLocation = new IPLocationUtil();
        // Either callback counts as the look-up having ended; a failure reports a null country.
        ipLocation.GetLocation(OnIPLocated, OnIPLocationFailed);
    }

    private void OnEnable() { RemoteConfig.RemoteConfigReaded += OnRemoteConfigReaded; }
    private void OnDisable() { RemoteConfig.RemoteConfigReaded -= OnRemoteConfigReaded; }

    /// <summary>
    /// Whichever of this and OnIPLocated comes second starts the analytics, because the country
    /// filter needs both the country and the remote list.
    /// </summary>
    private void OnRemoteConfigReaded()
    {
        initiated = true;
        if (ipLocated) StartAnalytic();
    }

    private void OnIPLocated(string userCountry)
    {
        country = userCountry;
        ipLocated = true;
        if (initiated) StartAnalytic();
    }

    /// <summary>
    /// Runs on every StartAnalytic, so a later remote config read checks the country again against
    /// the newest list.
    /// </summary>
    private void ApplyRemoteCountryFilter()
    {
        user = IsAvailableCountry(country) ? TypeOfUser.valid_country : TypeOfUser.invalid_country;
    }

    private bool IsAvailableCountry(string country)
    {
        string[] countries = RemoteConfig.instance.GetRemoteConfigAdsData().amplitude_countries;
        // A null country or a missing list both count as unavailable. The match is an exact,
        // case-sensitive string comparison, so "ES" does not match "es".
        return country != null && countries != null && System.Array.IndexOf(countries, country) >= 0;
    }

    /// <summary>
    /// An unknown country is not an available one.
    /// </summary>
    private void OnIPLocationFailed() { OnIPLocated(null); }

    /// <summary>
    /// Order matters here. The country filter must be set before RefreshUserProperties and before
    /// start_app, because both send to Amplitude only when user is valid_country.
    /// </summary>
    private void StartAnalytic()
    {
        ApplyRemoteCountryFilter();
        RefreshUserProperties();
        if (!startAppLaunched)
        {
            startAppLaunched = true;
            FireStartApp(isLegit);
        }
    }

    /// <summary>
    /// A named event without an EventType, handed to both services as it is, under the legit and
    /// country rules of FireEvent.
    /// </summary>
    public void LogEvent(string eventId, Dictionary<string, object> paramsEvents = null)
    {
        // Unlike FireEvent, no event-type list applies here, so any event name from a legit
        // install reaches GameAnalytics.
        if (!isLegit) return;
        if (user == TypeOfUser.valid_country) amplitudeController.LogEvent(eventId, paramsEvents);
        gameAnalyticsController.LogEvent(eventId, paramsEvents);
    }

    /// <summary>
    /// Passes ignoreLegit as true, so start_app goes out for every install and carries the legit
    /// flag in its data. The parameter shadows the field of the same name.
    /// </summary>
    public void FireStartApp(bool isLegit) { FireEvent(EventType.start_app, Data(DataIds.is_legit, isLegit), true, true); }
    /// <summary>
    /// Both services get the same dictionary.
    /// </summary>
    private void FireEvent(ManagerAnalytics.EventType eventType,
                           System.Collections.Generic.Dictionary<string, object> dictData,
                           bool ignoreLegit, bool sendAmplitude) { FireEvent(eventType, dictData, dictData, ignoreLegit, sendAmplitude); }
    /// <summary>
    /// Two dictionaries let a caller give each service different data. The event key is the enum
    /// name: EventType.start_game is sent as "start_game". Amplitude also needs sendAmplitude true
    /// and a valid country, and GameAnalytics needs the type listed in IsEventForGameAnalytics.
    /// </summary>
    private void FireEvent(ManagerAnalytics.EventType eventType,
                           System.Collections.Generic.Dictionary<string, object> dictAmp,
                           System.Collections.Generic.Dictionary<string, object> dictGA,
                           bool ignoreLegit, bool sendAmplitude)
    {
        if (!isLegit && !ignoreLegit) return;
        string eventId = eventType.ToString();
        if (sendAmplitude && user == TypeOfUser.valid_country) amplitudeController.LogEvent(eventId, dictAmp);
        if (IsEventForGameAnalytics(eventType)) gameAnalyticsController.LogEvent(eventId, dictGA);
    }

    /// <summary>
    /// GameAnalytics gets the start, progression and monetization events; Amplitude gets all.
    /// </summary>
    private bool IsEventForGameAnalytics(ManagerAnalytics.EventType eventType)
    {
        switch (eventType)
        {
            case EventType.start_app:
            case EventType.start_game:
            case EventType.car_unlocked:
            case EventType.blueprint_found:
            case EventType.challenge_start:
            case EventType.challenge_ends:
            case EventType.IAP_clicked:
            case EventType.rewarded_video:
            case EventType.interstitial:
            case EventType.iap_error:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Event data from DataIds keys, each followed by its value.
    /// </summary>
    private static Dictionary<string, object> Data(params object[] keysAndValues)
    {
        var data = new Dictionary<string, object>();
        // Pairs are read two at a time, and with an odd count the last key has no value and is
        // skipped. Keys go through ToString, and a repeated key keeps its last value. For example
        // (car_id, "A", zone, "Z") gives {"car_id": "A", "zone": "Z"}.
        for (int i = 0; i + 1 < keysAndValues.Length; i += 2) data[keysAndValues[i].ToString()] = keysAndValues[i + 1];
        return data;
    }

    public void FireStartGame(CarID carID, string gameMode)
    {
        // Allows one spawn_button event for this game.
        canSendFlyMetric = true;
        FireEvent(EventType.start_game, Data(DataIds.car_id, carID.ToString(), DataIds.game_mode, gameMode), false, true);
    }
    public void FireCarUnlocked(CarID carID, CarUnlockedBy_Original unlockType) { FireEvent(EventType.car_unlocked, Data(DataIds.car_id, carID.ToString(), DataIds.unlock_type, unlockType.ToString()), false, true); }
    public void FireBlueprintFound(BlueprintID blueprintID, CarID carID, string zone, string gameMode, string jumpButton)
    {
        // Blueprint and challenge values are sent as converted by AnalyticsConversor, not as their
        // enum names.
        FireEvent(EventType.blueprint_found, Data(DataIds.blueprint_id, AnalyticsConversor.BlueprintIDToOriginalBlueprint(blueprintID), DataIds.car_id, carID.ToString(),
            DataIds.zone, zone, DataIds.game_mode, gameMode, DataIds.jump_button, jumpButton), false, true);
    }
    public void FireStartChallenge(ChallengeID challengeID, ChallengeType challengeType, string zone)
    {
        FireEvent(EventType.challenge_start, Data(DataIds.challenge_id, AnalyticsConversor.ChallengeIDToOriginalChallengeID(challengeID),
            DataIds.challenge_type, AnalyticsConversor.ChallengeTypeToOriginal(challengeType).ToString(), DataIds.zone, zone), false, true);
    }
    public void FireEndsChallenge(ChallengeID challengeID, string time, ChallengeType challengeType, string zone, string result)
    {
        FireEvent(EventType.challenge_ends, Data(DataIds.challenge_id, AnalyticsConversor.ChallengeIDToOriginalChallengeID(challengeID), DataIds.time, time,
            DataIds.challenge_type, AnalyticsConversor.ChallengeTypeToOriginal(challengeType).ToString(), DataIds.zone, zone, DataIds.result, result), false, true);
    }
    public void FireBackToMenu(string gameMode, CarID carID, string zone) { FireEvent(EventType.back_to_menu, Data(DataIds.game_mode, gameMode, DataIds.car_id, carID.ToString(), DataIds.zone, zone), false, true); }
    public void FireZoneChanged(string zoneTo, string zoneFrom) { FireEvent(EventType.zone_changed, Data(DataIds.zone_to, zoneTo, DataIds.zone_from, zoneFrom), false, true); }
    public void FireCustomization(CarID carID, string currencyType) { FireEvent(EventType.customization, Data(DataIds.car_id, carID.ToString(), DataIds.currency_type, currencyType), false, true); }
    public void FireRetentionClaim(string type, string value) { FireEvent(EventType.retention_claim, Data(DataIds.type, type, DataIds.value, value), false, true); }
    public void FireIAPClicked(string item, string placement) { FireEvent(EventType.IAP_clicked, Data(DataIds.item, item, DataIds.placement, placement), false, true); }
    public void FireRewardedVideo(string adplacement) { FireEvent(EventType.rewarded_video, Data(DataIds.adplacement, adplacement), false, true); }
    /// <summary>
    /// Sent once per game, from the spawn button.
    /// </summary>
    public void FireFlyFeature(CarID carID, string zone, string gamemode)
    {
        // The flag is cleared before sending, so repeated presses do nothing until FireStartGame
        // sets it again. It is cleared even when FireEvent then drops the event for a non-legit
        // install.
        if (!canSendFlyMetric) return;
        canSendFlyMetric = false;
        FireEvent(EventType.spawn_button, Data(DataIds.car_id, carID.ToString(), DataIds.zone, zone, DataIds.game_mode, gamemode), false, true);
    }
    public void FireTriggerOutOfLevel(CarID carID, string zone, string gamemode) { FireEvent(EventType.out_of_level, Data(DataIds.car_id, carID.ToString(), DataIds.zone, zone, DataIds.game_mode, gamemode), false, true); }
    public void FireCloudConflict(string conflict_type) { FireEvent(EventType.cloud_conflict, Data(DataIds.type, conflict_type), false, true); }
    /// <summary>
    /// Sent with null data, so both controllers receive null parameters.
    /// </summary>
    public void FireCloudLoadingError() { FireEvent(EventType.cloud_loading_error, null, false, true); }
    public void FireGarageActionPhase(CarID carID, AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID garageID) { FireEvent(EventType.garage_action_phase, Data(DataIds.car_id, carID.ToString(), DataIds.garage_id, garageID.ToString()), false, true); }
    public void FireInterstitial(Network_Analytic_Placement placement, string network) { FireEvent(EventType.interstitial, Data(DataIds.placement, placement.ToString(), DataIds.network, network), false, true); }
    public void FireRevenue(string currency, string productID, double realPrice, string receipt, string receiptSignature)
    {
        // Bypasses FireEvent and its event-type list. GameAnalytics gets the store currency and
        // the real price for every legit purchase.
        if (!isLegit) return;
        gameAnalyticsController.LogRevenue(currency, productID, realPrice, receipt, receiptSignature);
        // Amplitude gets the product's reference price in dollars, whatever the store currency.
        if (user == TypeOfUser.valid_country)
            amplitudeController.LogRevenue(productID, AnalyticsConversor.GetPriceReferenceFromProductID(productID), receipt, receiptSignature, Data(DataIds.item, productID));
    }
    public void FireGiftClicked(Gift_Placement placement) { FireEvent(EventType.gift_clicked, Data(DataIds.placement, placement.ToString()), false, true); }
    public void FirePurchaseError(PurchaseFailureReason failureReason,
                                  Placements_Purchase purchase_Placement,
                                  StoreItems storeItem, bool SendAmplitude)
    {
        // The caller decides whether Amplitude gets this error. GameAnalytics gets it on legit
        // installs either way, since iap_error is in its list.
        FireEvent(EventType.iap_error, Data(DataIds.iap_error_type, failureReason.ToString(), DataIds.placement, purchase_Placement.ToString(), DataIds.item, storeItem.ToString()), false, SendAmplitude);
    }
    public void SendEvent_CorrectlyEditorVersion(bool isActive, float version) { FireEvent(EventType.editor_version, Data(DataIds.result, isActive, DataIds.value, version), false, true); }
    public void SendEvent_ReceivedDataFromRemoteConfig(float rewardedRate) { FireEvent(EventType.remote_config_received, Data(DataIds.value, rewardedRate), false, true); }
    public void SendEvent_tutorial(TutorialStep step, float time) { FireEvent(EventType.tutorial, Data(DataIds.type, step.ToString(), DataIds.time, time), false, true); }
    public void SetActiveReviewProcess(bool active) { FireEvent(EventType.review_process, Data(DataIds.value, active), false, true); }
    public void SendEvent_RemoteResult(RemoteConfigDAO remoteConfig) { FireEvent(EventType.remote_result, Data(DataIds.server_result, remoteConfig.adsData.version), false, true); }

    /// <summary>
    /// Also called from StartAnalytic. Before the country check has run, user is invalid_country,
    /// so the values are gathered but not sent. Needs ManagerPlayerData.instance and its profile to
    /// be set. An absent abiPrebuildTask is sent as null and an absent graphicsDetector as -1.
    /// </summary>
    public void RefreshUserProperties()
    {
        PlayerInfo_DAO player = ManagerPlayerData.instance.profilePlayerInfo.playerPersistentData;
        userProperties[UserProperty.kilometers.ToString()] = AnalyticsConversor.ConvertMetersToWELDALORMilestones(player.totalMetersDriven);
        userProperties[UserProperty.ABI.ToString()] = GetABITool.GetABI();
        userProperties[UserProperty.AppABI.ToString()] = abiPrebuildTask != null ? abiPrebuildTask.AppABI : null;
        userProperties[UserProperty.control_config.ToString()] = player.controlType.ToString();
        userProperties[UserProperty.appstore.ToString()] = getInstallerPlugin.GetInstallerPackageName();
        userProperties[UserProperty.graphic_settings.ToString()] = graphicsDetector != null ? graphicsDetector.GetActualProfileIndex() : -1;
        userProperties[UserProperty.abs.ToString()] = player.absMode.ToString();
        userProperties[UserProperty.tc.ToString()] = player.tcMode.ToString();
        userProperties[UserProperty.esp.ToString()] = player.espMode.ToString();
        userProperties[UserProperty.photo_mode.ToString()] = player.photoModeUse.ToString();
        userProperties[UserProperty.camera.ToString()] = player.cameraUse.ToString();
        // Records whether the remote config had already been read when this push ran.
        userProperties[UserProperty.firebase_read.ToString()] = RemoteConfig.instance != null && RemoteConfig.instance.isRemoteConfigReaded;
        AbstractSetUserProperties(userProperties);
    }

    /// <summary>
    /// Only Amplitude keeps user properties, and only for users it gets events from.
    /// </summary>
    private void AbstractSetUserProperties(System.Collections.Generic.Dictionary<string, object> userProperties)
    {
        if (user == TypeOfUser.valid_country) amplitudeController.SetUserProperties(userProperties);
    }

    /// <summary>
    /// Member names are the property keys sent to Amplitude, so renaming one changes the key.
    /// </summary>
    public enum UserProperty
    {
        kilometers = 0,
        ABI = 1,
        AppABI = 2,
        challenges_completed = 3,
        cars_unlocked = 4,
        days_played = 5,
        car_packs_unlocked = 6,
        control_config = 7,
        appstore = 8,
        spawn_button = 9,
        graphic_settings = 10,
        abs = 11,
        tc = 12,
        esp = 13,
        photo_mode = 14,
        jump_button = 15,
        camera = 16,
        firebase_read = 17,
        store = 18
    }

    /// <summary>
    /// Only valid_country allows sending to Amplitude, for events, revenue and user properties.
    /// </summary>
    private enum TypeOfUser
    {
        valid_country = 0,
        invalid_country = 1,
        testing = 2
    }

    /// <summary>
    /// Event names double as the event keys. A new event must be given the next unused number,
    /// currently 31.
    /// </summary>
    public enum EventType
    {
        IAP_purchase = 0,
        start_app = 1,
        start_game = 2,
        car_unlocked = 3,
        blueprint_found = 4,
        challenge_start = 5,
        challenge_ends = 6,
        back_to_menu = 7,
        zone_changed = 8,
        photo_mode = 9,
        customization = 10,
        retention_claim = 11,
        revenue = 12,
        rewarded_video = 13,
        IAP_clicked = 14,
        countryIP = 15,
        spawn_button = 16,
        out_of_level = 17,
        ad_delayed = 18,
        ad_shown = 19,
        interstitial = 20,
        cloud_conflict = 21,
        cloud_loading_error = 22,
        gift_clicked = 23,
        garage_action_phase = 24,
        iap_error = 25,
        editor_version = 26,
        remote_config_received = 27,
        tutorial = 28,
        review_process = 29,
        remote_result = 30
    }

    public enum TutorialStep
    {
        TheRealOpeningEvent = 0
    }

    /// <summary>
    /// Member names become the data keys through Data, so renaming one changes what both services
    /// receive.
    /// </summary>
    public enum DataIds
    {
        game_mode = 0,
        car_id = 1,
        unlock_type = 2,
        blueprint_id = 3,
        zone = 4,
        jump_button = 5,
        challenge_id = 6,
        challenge_type = 7,
        time = 8,
        result = 9,
        zone_to = 10,
        zone_from = 11,
        location = 12,
        adplacement = 13,
        currency_type = 14,
        type = 15,
        value = 16,
        placement = 17,
        network = 18,
        item = 19,
        server_result = 20,
        server = 21,
        is_legit = 22,
        time_for_event = 23,
        ad_type = 24,
        time_from_call = 25,
        garage_id = 26,
        iap_error_type = 27
    }

    public enum Camera_Use
    {
        default_exterior = 0,
        exterior = 1,
        interior = 2,
        hood = 3,
        wheel = 4,
        Swipe = 5
    }

    public enum PhotoMode_Use
    {
        not_used = 0,
        used_pause = 1,
        used_workshop = 2,
        used_both = 3,
        Overview = 4
    }
}
