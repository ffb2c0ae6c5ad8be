/*
 * Holds the string names for decks, flows, pages, overlays, settings screens and dynamic pages
 * used in navigation, plus a few millisecond delays and one key. No two members share a value, but
 * identifiers do not always match their values. Every member is const, so its value is fixed into
 * each caller when that caller is built, and a change needs those callers rebuilt.
 */
namespace Phoenix.Core.Client;

public static class PhxNavigationConstants
{
    // Top-Level Decks
    public const string MainDeck = "main_deck";
    
    /// <summary>
    /// Each top-level deck value ends in _deck, which keeps it apart from the shorter page names,
    /// e.g. SearchDeck is search_deck while Search is search.
    /// </summary>
    public const string CollectionDeck = "collection_deck";
    
    public const string ChannelContentDeck = "channel_content_deck";
    
    public const string TimesUpDeck = "times_up_deck";

    public const string SynopsisDeck = "synopsis_deck";

    public const string KidsDeck = "kids_deck";

    public const string DialogDeck = "dialog_deck";

    public const string SettingsDeck = "settings_deck";

    public const string PlayerDeck = "player_deck";

    public const string PinDeck = "pin_deck";

    public const string SearchDeck = "search_deck";

    public const string PagedDeck = "paged_deck";

    public const string GenericDeck = "generic_deck";

    public const string FooterDeck = "footer_deck";

    /// <summary>
    /// Main is main, distinct from MainDeck's main_deck.
    /// </summary>
    public const string Main = "main";

    public const string Home = "home";

    public const string Live = "live";

    public const string Anytime = "anytime";

    public const string Settings = "settings";

    public const string Synopsis = "synopsis";

    public const string Kids = "kids";

    public const string Collection = "collection";

    public const string ChannelContent = "channel_content";

    public const string TimesUp = "times_up";

    public const string Search = "search";

    public const string QuickSearch = "quicksearch";

    /// <summary>
    /// Player is the page name; PlayerDeck, DTVPlayer and EmbeddedPlayer each use a different
    /// string.
    /// </summary>
    public const string Player = "player";

    public const string Tour = "tour";

    public const string Pages = "pages";

    public const string Download = "download";

    public const string GrownUps = "grown_ups";

    public const string Apps = "apps";

    public const string DTVPlayer = "dtv_player";

    public const string EmbeddedPlayer = "embedded_player";

    /// <summary>
    /// Camel case, unlike most values here; keep the exact spelling, since .NET string equality is
    /// case-sensitive by default.
    /// </summary>
    public const string HybridContainer = "hybridContainer";

    /// <summary>
    /// The identifier says container, but the value is just page.
    /// </summary>
    public const string PageContainer = "page";
    //included page ref to handle switch, even though not a separate deck
    public const string PageTab = "page_tab";
    /// <summary>
    /// Not the same string as ModalFlow, whose value is modal.
    /// </summary>
    public const string PageModal = "page_modal";


    // Flows
    public const string TVGuide = "tv-guide";

    public const string AuthFlow = "auth_flow";

    public const string LogoutFlow = "logout_flow";

    public const string PinFlow = "pin_flow";

    public const string ParentalFlow = "parental_flow";
    
    public const string MediaFlow = "media_flow";

    public const string ExternalUrlFlow = "externalUrl_flow";

    public const string NativeAppFlow = "nativeapp_flow";

    /// <summary>
    /// Like TVGuide, this flow's value lacks the _flow suffix the other flows carry.
    /// </summary>
    public const string ModalFlow = "modal";

    public const string UserConsentFlow = "userConsent_flow";

    public const string ProfileFlow = "profile_flow";

    public const string IAPFlow = "iap_flow";

    public const string ActionsFlow = "actions_flow";

    
    // Pages
    public const string Login = "login";

    public const string Provider = "provider";

    /// <summary>
    /// DeviceReplace maps to the shorter value device.
    /// </summary>
    public const string DeviceReplace = "device";

    public const string Prompt = "prompt";

    public const string ImagePrompt = "image_prompt";

    public const string ProviderInfo = "provider_info";

    public const string Pin = "pin";

    public const string Browser = "browser";

    public const string ElteraBrowser = "eltera_browser";

    public const string Offline = "offline";

    public const string PushMessage = "push_message";

    public const string DialogPrompt = "dialog_prompt";

    public const string CreatePin = "create_pin";

    public const string PromptAgePreference = "prompt_age_preference";

    public const string PopupPrompt = "popup_prompt";

    public const string Marketing = "marketing";

    public const string TVScan = "tvscan";

    public const string Input = "input";
    
    public const string ManageTVChannels = "manage_tv_channels";

    
    // Overlays

    public const string Installing = "installing";

    public const string ForceUpdate = "force_update";

    public const string Popover = "popover";

    public const string DialogFAQ = "dialog_faq";

    public const string PrivacyPolicy = "privacy_policy";

    public const string Profile = "profile";

    public const string LoadingDialog = "loading_dialog";

    public const string LoginQRCode = "login_qrcode";


    // Settings
    public const string Parental = "parental";

    public const string ManageDevices = "manage_devices";

    public const string DataUsage = "data_usage";

    public const string Privacy = "privacy";

    public const string FAQ = "faq";

    public const string Feedback = "feedback";

    public const string TermsConditions = "terms_conditions";

    public const string DialogTermsConditions = "dialog_terms_conditions";

    public const string ChangePin = "change_pin";

    public const string ClassificationRestrictions = "classification_restrictions";

    public const string AgePreference = "age_preference";

    public const string ChannelRestrictions = "channel_restrictions";

    /// <summary>
    /// TimerSettings maps to timer, without the _settings suffix most settings values carry.
    /// </summary>
    public const string TimerSettings = "timer";

    public const string DownloadSettings = "download_settings";

    public const string SearchSettings = "search_settings";

    public const string SystemSettings = "system_settings";

    public const string TVScanSettings = "tvscan_settings";

    public const string PinSettings = "pin_settings";

    public const string VideoSettings = "video_settings";

    public const string LogoutSettings = "logout_settings";

    public const string AccountSettings = "account_settings";

    /// <summary>
    /// Camel case dynamicSettings, unlike the snake_case settings values above it.
    /// </summary>
    public const string DynamicSettings = "dynamicSettings";

    //Dynamic pages (FAQ)
    public const string FAQ_MAIN = "faq_main";

    //Separate carousel
    public const string BREADCRUMB = "breadcrumb";


    // Delay Values
    public const int ARBITRARY_DELAY_MS = 500;

    /// <summary>
    /// One second, twice ARBITRARY_DELAY_MS.
    /// </summary>
    public const int ARBITRARY_UX_DELAY_MS = 1000;
    
    public const int NAVIGATION_BACK_DELAY_MS = 300;

    /// <summary>
    /// The same 500 ms as ARBITRARY_DELAY_MS but a separate constant, so changing one leaves the
    /// other as it is.
    /// </summary>
    public const int AUTO_ACTION_DELAY_MS = 500;

    /// <summary>
    /// Two seconds.
    /// </summary>
    public const int VIEW_APPEARED_TIMEOUT_MS = 2000;

    /// <summary>
    /// A string key, not a delay, even though it sits with the delay values.
    /// </summary>
    public const string FULLSCREEN_KEY = "FullScreenKey";
}
