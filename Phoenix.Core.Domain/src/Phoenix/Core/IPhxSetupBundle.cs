/*
 * Exposes read-only setup values: raw JSON config sections, prompt and PIN limits, URLs and
 * analytics keys, player, download and Chromecast timings, device capability and push flags, and
 * endpoints, plus asynchronous fetches of FAQ, terms and privacy text.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    /// <summary>
    /// Device / client specific configuration info needed at 'setup' time of the app
    /// e.g. via CreateContent platform callback
    /// Created by the 'native' client (providing the common parameters)
    /// Can be retrieved thereafter by code by singleton config object
    /// </summary>
    public interface IPhxSetupBundle : ISetupBundle
    {
        ChannelManager ChannelManager { get; }
        List<string> DialogErrors { get; }

        /// <summary>
        /// Unlike the other members, which are plain getters, these three return tasks, so callers
        /// await them.
        /// </summary>
        Task<List<FAQItem>> FetchFAQAsync();
        Task<IFormattedText> FetchTermsConditionsAsync();
        Task<IFormattedText> FetchPrivacyPolicyAsync();

        /// <summary>
        /// Raw JSON sections that are left to their consumers to parse.
        /// </summary>
        JToken AnalyticsConfigJSON { get; }
        JToken DeeplinkingConfigJSON { get; }
        JToken ChromecastConfigJSON { get; }

        int SynopsisDeckViewBufferLimit { get; }
        /// <summary>
        /// These integer timeouts carry no unit in their type, unlike the TimeSpan members further
        /// down, so callers and implementers must agree on one.
        /// </summary>
        int GenericDialogPromptTimeout { get; }
        int FeedbackPromptTimeout { get; }
        int DeviceKickoffPromptTimeout { get; }
        int PinResetPromptTimeout { get; }
        int PinMessagePromptTimeout { get; }
        int PinLockoutTimeout { get; }
        int PinChallengeLimit { get; }
        int RecentSearchesLimit { get; }

        string PhoneSignUpImageId { get; }
        string TabletSignUpImageId { get; }
        /// <summary>
        /// Timer periods come as a list of plain ints with no unit in the type.
        /// </summary>
        List<int> TimerPeriods { get; }
        bool IsDuplicateFilterEnabledWithinSource { get; }

        int EPGHours { get; }
        string URLCreateUsername { get; }
        string URLForgotUsername { get; }
        string URLForgotPassword { get; }
        string URLLinkAccount { get; }

        /// <summary>
        /// The OzTAM key and server URL pair with a TimeSpan timeout for renewing a suspended
        /// session.
        /// </summary>
        string OzTamKey { get; }
        string OzTAMServerUrl { get; }
        TimeSpan OzTamSuspendedSessionRenewalTimeout { get; }

        string SegmentWriteKey { get; }
        string SegmentServer { get; }

        /// <summary>
        /// Player-viewed positions as doubles, kept beside the Segment write key and server.
        /// </summary>
        List<double> SegmentPlayerViewedPositions { get; }
        /// <summary>
        /// Analytics configurations are grouped by provider type, with a list of configs for each
        /// type.
        /// </summary>
        Dictionary<AnalyticsProviderType, List<AnalyticsConfig>> AnalyticsProviderConfig { get; }

        int PlayerMaxNumberOfShowItemsToShowAfterCurrentItem { get; }
        bool PlayerYMALUseShowTitle { get; }
        /// <summary>
        /// Player timings are TimeSpans here, while the seek buffers and error throttle below are
        /// ints, the throttle in milliseconds by its name.
        /// </summary>
        TimeSpan PlayerStillWatchingTimeout { get; }
        TimeSpan PlayerEndOfAssetShowControlsPeriod { get; }
        TimeSpan PlayerMinTimeToShowConnectionSwitching { get; }
        TimeSpan PlayerStillWatchingNoActionTimeout { get; }
        TimeSpan PlayerControlAutoDismissInterval { get; }
        TimeSpan PlayerNextEpisodeNotificationPeriod { get; }
        int LivePlaybackSeekBuffer { get; }
        int VODPlaybackSeekBuffer { get; }
        int PlayerErrorThrottleMS { get; }
        List<PlayerErrorConfig> PlayerErrors { get; }

        /// <summary>
        /// DownloadGraceSafetyPeriod matches the TimeSpan of the same name on IDownloadManager.
        /// </summary>
        int DownloadFailureRetrySeed { get; }
        TimeSpan DownloadSyncPeriod { get; }
        TimeSpan AutoDeleteFailedDownloadAfterPeriod { get; }
        TimeSpan DownloadGraceSafetyPeriod { get; }
        List<string> DownloadErrorCodes { get; }
        TimeSpan TTLExpiredDownloads { get; }
        /// <summary>
        /// The kick-start throttle, wait time and enable flag sit beside
        /// IDownloadManager.KickStart, which restores download tasks.
        /// </summary>
        TimeSpan DownloadKickStartThrottlePeriod { get; }
        TimeSpan DownloadKickStartWaitTime { get; }
        bool EnableDownloadKickStart { get; }

        TimeSpan ChromecastConnectionTimeout { get; }
        TimeSpan ChromecastLoadTimeout { get; }
        string ChromecastCustomChannel { get; }
        bool ChromecastSendForceStopBeforeLoad { get; }
        TimeSpan ChromecastCustomChannelMessageTimeout { get; }

        TimeSpan MinimumCarouselUpdateInterval { get; }

        bool IsDeviceSupported { get; }

        /// <summary>
        /// The grace period is in whole minutes and its check buffer in seconds, as their names
        /// state.
        /// </summary>
        int GracePeriodInMinutes { get; }

        int TimerBufferToCheckEnablingGracePeriodInSeconds { get; }

        #region  #deviceCapabilities

        /// <summary>
        /// Device capability flags for HD and CC.
        /// </summary>
        bool HDCapable { get; }

        bool CCCapable { get; }

        #endregion

        #region  #pushNotifications

        /// <summary>
        /// The push notification enable flag comes with its name and URI strings.
        /// </summary>
        bool PushNotificationEnabled { get; }

        string PushNotificationName { get; }
        string PushNotificationUri { get; }

        #endregion

        /// <summary>
        /// The OTA install timeout and the promotion dwell time are int milliseconds by their
        /// names.
        /// </summary>
        int OTAInstallTimeoutMS { get; }

        string ContentDiscoveryEndpoint { get; }
        string ContentDiscoveryEventEndpoint { get; }

        string ClientConfigApiEndpoint { get; }

        int PromotionPlaybackDwellTimeMS { get; }

        /// <summary>
        /// Names of synopsis elements to hide, as a string list.
        /// </summary>
        List<string> SynopsisHideElements { get; }

        bool LiveHideChannelNumber { get; }

        bool OptionalConsent { get; }
    }
}
