using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;


/// <summary>
/// Singleton that sends gameplay, ad and purchase events to analytics and keeps the user profile
/// properties sent with them.
/// </summary>
public class ManagerAnalytics : Singleton<ManagerAnalytics>
{
    /// <summary>
    /// Each user is classed as valid country, invalid country or testing.
    /// </summary>
    private ManagerAnalytics.TypeOfUser user;
    private bool initiated;
    /// <summary>
    /// Keeps the legit flag separate from the one passed to FireStartApp, which takes the same name
    /// as a parameter.
    /// </summary>
    private bool isLegit;
    /// <summary>
    /// Holds the user properties between calls to RefreshUserProperties.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> userProperties;
    private IPLocationUtil ipLocation;
    /// <summary>
    /// Set apart from initiated, so that the country lookup and startup can each finish in either
    /// order.
    /// </summary>
    private bool ipLocated;
    private GetInstallerPlugin getInstallerPlugin;
    private AmplitudeAnalitycsController amplitudeController;
    private GameAnalitycsController gameAnalyticsController;
    public ABIPrebuildTask abiPrebuildTask;
    public PerformanceManager graphicsDetector;
    private bool startAppLaunched;
    private bool canSendFlyMetric;

    public override void Awake() { }

    private void OnEnable() { }
    private void OnDisable() { }

    private void OnRemoteConfigReaded() { }
    private void OnIPLocated(string userCountry) { }
    private void ApplyRemoteCountryFilter() { }
    /// <summary>
    /// Returns false by default, so a country counts as unavailable unless the check says
    /// otherwise.
    /// </summary>
    private bool IsAvailableCountry(string country) { return default; }
    private void OnIPLocationFailed() { }
    private void StartAnalytic() { }
    public void FireStartApp(bool isLegit) { }
    /// <summary>
    /// Sends one dictionary of data. ignoreLegit lets an event skip the legit check, and
    /// sendAmplitude selects the Amplitude send.
    /// </summary>
    private void FireEvent(ManagerAnalytics.EventType eventType,
                           System.Collections.Generic.Dictionary<string, object> dictData,
                           bool ignoreLegit, bool sendAmplitude) { }
    /// <summary>
    /// Takes separate data for Amplitude and GameAnalytics, so each service can get different keys
    /// for the same event.
    /// </summary>
    private void FireEvent(ManagerAnalytics.EventType eventType,
                           System.Collections.Generic.Dictionary<string, object> dictAmp,
                           System.Collections.Generic.Dictionary<string, object> dictGA,
                           bool ignoreLegit, bool sendAmplitude) { }
    private bool IsEventForGameAnalytics(ManagerAnalytics.EventType eventType) { return default; }
    public void FireStartGame(CarID carID, string gameMode) { }
    public void FireCarUnlocked(CarID carID, CarUnlockedBy_Original unlockType) { }
    public void FireBlueprintFound(BlueprintID blueprintID, CarID carID, string zone, string gameMode, string jumpButton) { }
    public void FireStartChallenge(ChallengeID challengeID, ChallengeType challengeType, string zone) { }
    public void FireEndsChallenge(ChallengeID challengeID, string time, ChallengeType challengeType, string zone, string result) { }
    public void FireBackToMenu(string gameMode, CarID carID, string zone) { }
    public void FireZoneChanged(string zoneTo, string zoneFrom) { }
    public void FireCustomization(CarID carID, string currencyType) { }
    public void FireRetentionClaim(string type, string value) { }
    public void FireIAPClicked(string item, string placement) { }
    public void FireRewardedVideo(string adplacement) { }
    public void FireFlyFeature(CarID carID, string zone, string gamemode) { }
    public void FireTriggerOutOfLevel(CarID carID, string zone, string gamemode) { }
    public void FireCloudConflict(string conflict_type) { }
    public void FireCloudLoadingError() { }
    public void FireGarageActionPhase(CarID carID, AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID garageID) { }
    public void FireInterstitial(Network_Analytic_Placement placement, string network) { }
    /// <summary>
    /// realPrice is a double so the store price keeps its fractions. The receipt and its signature
    /// travel with the revenue event.
    /// </summary>
    public void FireRevenue(string currency, string productID, double realPrice, string receipt, string receiptSignature) { }
    public void FireGiftClicked(Gift_Placement placement) { }
    /// <summary>
    /// SendAmplitude is passed through to FireEvent's sendAmplitude.
    /// </summary>
    public void FirePurchaseError(PurchaseFailureReason failureReason,
                                  Placements_Purchase purchase_Placement,
                                  StoreItems storeItem, bool SendAmplitude) { }
    public void RefreshUserProperties() { }
    private void AbstractSetUserProperties(System.Collections.Generic.Dictionary<string, object> userProperties) { }

    /// <summary>
    /// The values are set explicitly, so adding a member keeps the existing numbers. The member
    /// names match the property keys in their written form, so renaming one changes its key.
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

    private enum TypeOfUser
    {
        valid_country = 0,
        invalid_country = 1,
        testing = 2
    }

    /// <summary>
    /// Event names double as the event keys. A new event must be given the next unused number,
    /// currently 26.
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
        iap_error = 25
    }

    /// <summary>
    /// Parameter keys for event data. The same renaming rule applies as for UserProperty.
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

    /// <summary>
    /// used_both covers photo mode used from both the pause menu and the workshop.
    /// </summary>
    public enum PhotoMode_Use
    {
        not_used = 0,
        used_pause = 1,
        used_workshop = 2,
        used_both = 3,
        Overview = 4
    }
}
