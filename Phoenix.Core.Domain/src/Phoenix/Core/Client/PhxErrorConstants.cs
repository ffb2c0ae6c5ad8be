/*
 * Groups error code strings by area: player, login, playback, weather, concurrency, session,
 * setup, parental and user catalog. Player and user catalog codes sit in nested static classes, so
 * callers write PhxErrorConstants.Player.GENERIC_PLAYER_ERROR. Every member is const, so its value
 * is fixed into each caller when that caller is built, and changing a code needs those callers
 * rebuilt.
 */
namespace Phoenix.Core.Client;

public static class PhxErrorConstants
{
    /// <summary>
    /// Nested class for player error codes; PE8000 to PE8010 run consecutively, split by the
    /// comments into unrecoverable and recoverable sets.
    /// </summary>
    public static class Player
    {
        // unrecoverable (automatic prompt shown)
        public const string GENERIC_PLAYER_ERROR                = "PE8000";
        public const string PLAYER_CONNECTION_FAILURE_ERROR     = "PE8001";
        public const string PLAYER_RENDERING_ERROR              = "PE8002";

        // recoverable
        public const string TV_SIGNAL_WEAK                      = "PE8003";

        public const string FTA_CHANNEL_MISSING                 = "PE8004";

        // unrecoverable (runtime checks that are routed)
        public const string PLAYBACK_REQUEST_CREATE_ISSUE       = "PE8005";

        public const string PLAYER_HTTP_RESPONSE_CODE_EXCEPTION = "PE8006";
        public const string PLAYER_DRM_SESSION_ERROR            = "PE8007";
        public const string PLAYER_LIVE_WINDOW_EXCEPTION        = "PE8008";
        public const string PLAYER_DECODER_EXCEPTION            = "PE8009";
        public const string PLAYER_DOWNLOAD_DRM_LICENSE_FAILURE = "PE8010";

        // unrecoverable (developer configuration errors)
        public const string PLAYER_SCREEN_ERROR                 = "PE8100";
        /// <summary>
        /// Unlike its neighbours this code is PE6007, not a PE8 code, so a check on the PE8 prefix
        /// would not include it.
        /// </summary>
        public const string PLAYER_LICENSE_ERROR                = "PE6007";
    }

    public const string GENERIC_LOGIN_ERROR_CODE = "AF4013";

    /// <summary>
    /// Prefixes are mixed here: PS503 and PS404 start with PS, while the invalid-response code
    /// starts with PE.
    /// </summary>
    public const string PLAYBACK_CONFIG_ERROR = "PS503";
    public const string PLAYBACK_INVALID_CONFIG_RESPONSE_ERROR = "PE502";
    public const string PLAYER_NOT_FOUND_ERROR = "PS404";
    public const string GENERIC_WEATHER_ERROR = "JV0000";
    public const string WEATHER_ERROR_A = "JV0001";
    public const string WEATHER_ERROR_B = "JV0002";
    public const string WEATHER_ERROR_C = "JV0003";
    public const string WEATHER_ERROR_D = "JV0004";

    /// <summary>
    /// The base concurrency code; the six variants below append _0 through _5, so a StartsWith
    /// check on PS490 matches all seven.
    /// </summary>
    public const string CONCURRENCY_ERROR = "PS490";
    public const string CONCURRENCY_ERROR_0 = "PS490_0";
    public const string CONCURRENCY_ERROR_1 = "PS490_1";
    public const string CONCURRENCY_ERROR_2 = "PS490_2";
    public const string CONCURRENCY_ERROR_3 = "PS490_3";
    public const string CONCURRENCY_ERROR_4 = "PS490_4";
    public const string CONCURRENCY_ERROR_5 = "PS490_5";

    public const string RENEW_SESSION_ERROR = "PS499";
    public const string PLAYER_DEREGISTRATION_ERROR_CODE = "AS4024";
    public const string PLAYER_FORCE_UPDATE_ERROR_CODE = "AS4999";


    /// <summary>
    /// SU1000 covers the whole setup; SU1001 to SU1003 cover application services, configuration
    /// and settings.
    /// </summary>
    public const string SETUP_TOTAL_ERROR = "SU1000";
    public const string SETUP_APPLICATION_SERVICES_ERROR = "SU1001";
    public const string SETUP_CONFIGURATION_ERROR = "SU1002";
    public const string SETUP_SETTINGS_ERROR = "SU1003";

    public const string PARENTAL_PIN_DISABLED = "PC707";

    /// <summary>
    /// Nested class for user catalog item codes, referenced as
    /// PhxErrorConstants.UserCatalog.FETCH_ITEM_FAILED and so on.
    /// </summary>
    public static class UserCatalog
    {
        public const string FETCH_ITEM_FAILED = "UC001";
        public const string SAVE_ITEM_FAILED = "UC002";
        public const string REMOVE_ITEM_FAILED = "UC003";
    }
}
