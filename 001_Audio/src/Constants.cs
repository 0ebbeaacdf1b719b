/// <summary>
/// Holds the game's ad, store, legal and analytics settings as constants, and maps between ad
/// placements and ad unit IDs. Placements fold into four ad unit IDs, so one ID can stand for
/// several placements. The reverse lookup therefore returns a single representative placement for
/// each ID.
/// </summary>
public static class Constants
{
    public const string ADMOB_APP_KEY_AMAZON = "ADMOB_APP_ID_AMAZON_PLACEHOLDER";
    public const string ADMOB_APP_KEY_ANDROID = "ADMOB_APP_ID_ANDROID_PLACEHOLDER";

    public const string ADMOB_APP_KEY = "ADMOB_APP_ID_ANDROID_PLACEHOLDER";
    public const string INTERSTITIAL_COMMON_ID = "ADMOB_INTERSTITIAL_COMMON_UNIT_PLACEHOLDER";
    public const string INTERSTITIAL_COUNTDOWN_ID = "ADMOB_INTERSTITIAL_COUNTDOWN_UNIT_PLACEHOLDER";
    public const string INCENTIVIZED_COMMON_ID = "ADMOB_INCENTIVIZED_COMMON_UNIT_PLACEHOLDER";
    public const string BANNER_COMMON_ID = "ADMOB_BANNER_COMMON_UNIT_PLACEHOLDER";

    public const string URL_STORE = "market://search?q=pub:Sample Studio Games";
    private const string URL_APP_STORE = "market://details?id=com.example.game";

    public const string URL_TERMS = "http://studio.example/terms/";

    public const string URL_PRIVACY = "http://studio.example/privacy/";

    public const string AMPLITUDE_DEBUG_KEY = "AMPLITUDE_DEBUG_API_KEY_PLACEHOLDER";
    public const string AMPLITUDE_KEY = "AMPLITUDE_API_KEY_PLACEHOLDER";

    public const string GLOBAL_TAG = "ECDS_RMK";

    // Topbar Title
    public const string GARAGE_TOPBAR_TITLE_KEY = "GARAGE_KEY";
    public const string STORE_TOPBAR_TITLE_KEY = "str_home_get_credits";
    public const string DAILY_TOPBAR_TITLE_KEY = "str_daily_reward_menu_title";

    public static string GetAmplitudeID()
    {
        // Debug.isDebugBuild is true in the editor and in development builds, so those builds
        // report with the debug key.
        return UnityEngine.Debug.isDebugBuild ? AMPLITUDE_DEBUG_KEY : AMPLITUDE_KEY;
    }

    public static string GetAdmobAdUnitIdByPlacement(Network_Placement placement)
    {
        switch (placement)
        {
            case Network_Placement.NONE:
                return null;
            case Network_Placement.internal_b_common:
                return BANNER_COMMON_ID;
            case Network_Placement.internal_r_common:
            case Network_Placement.internal_r_store:
            case Network_Placement.internal_r_workshop:
                return INCENTIVIZED_COMMON_ID;
            case Network_Placement.internal_i_in_game_countdown:
                return INTERSTITIAL_COUNTDOWN_ID;
            // Any placement not listed above, including new enum members, falls back to the common
            // interstitial unit.
            default:
                return INTERSTITIAL_COMMON_ID;
        }
    }

    public static Network_Placement GetPlacementByAdUnitId(string idUnitId)
    {
        // An unknown ID leaves the enum's default (underlying value 0) in place.
        Network_Placement placement = new Network_Placement();
        // A switch on strings needs compile-time constants with distinct values, so the four unit
        // IDs must differ or this will not compile. The incentivized ID always maps back to
        // internal_r_common, never to the store or workshop placements.
        switch (idUnitId)
        {
            case BANNER_COMMON_ID: placement = Network_Placement.internal_b_common; break;
            case INCENTIVIZED_COMMON_ID: placement = Network_Placement.internal_r_common; break;
            case INTERSTITIAL_COUNTDOWN_ID: placement = Network_Placement.internal_i_in_game_countdown; break;
            case INTERSTITIAL_COMMON_ID: placement = Network_Placement.internal_i_common; break;
        }
        return placement;
    }
}
