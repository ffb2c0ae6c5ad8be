/*
 * Declares the app-wide settings contract on top of ISettings: usage counters and timestamps,
 * onboarding and login flags, update status strings, and playback preferences. Most members are
 * read-write so callers can persist state, while LaunchTime and ApplicationUse are get-only.
 */
using System;
using System.Diagnostics;

namespace Phoenix.Core
{
    public interface IApplicationSettings : ISettings
    {
        bool ShowProgramsInPackageOnly { get; set; }
        bool SuggestionsBasedOnViewing { get; set; }

        /// <summary>
        /// Get-only, unlike FirstRun, LastRun and LastResume, so callers cannot reset it through
        /// this interface.
        /// </summary>
        DateTime LaunchTime { get; }

        int NumberOfLaunches { get; set; }
        int NumberOfLaunchesSinceUpgrade { get; set; }

        DateTime FirstRun { get; set; }
        int TimeUsedInMinutes { get; set; }
        DateTime LastDayUsed { get; set; }

        string LastInstalledVersion { get; set; }

        bool ChromecastOnboardingComplete { get; set; }

        DateTime LastUpdate { get; set; }

        string CacheVersion { get; set; }

        DateTime LastRun { get; set; }

        bool HasEverLoggedIn { get; set; }
		bool IsFirstRun { get; set; }

        Stopwatch ApplicationUse { get; }

        DateTime LastResume { get; set; }

        /// <summary>
        /// Video quality is stored per ConnectionType and read back the same way, whereas
        /// SetVideoQuality takes no connection type.
        /// </summary>
        VideoQuality VideoQualityForConnectionType(ConnectionType connectionType);

        void SetVideoQualityForConnectionType(ConnectionType connectionType, VideoQuality quality);

        void SetVideoQuality(VideoQuality quality);

        bool UseSwitchProxy { get; set; }

        string SWUpdateStatus { get; set; }
        string FWUpdateStatus { get; set; }

        bool ClosedCaptionsPreference { get; set; }
        XSUP.Core.XSUSoundQuality SoundQualityPreference { get; set; }
    }
}
