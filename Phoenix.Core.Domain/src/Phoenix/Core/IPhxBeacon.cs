using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Phoenix.Core
{
    public interface IPhxBeacon
    {
        [JsonProperty("timecode")]
        double Timecode { get; }
        /// <summary>
        /// TimeRange and Dependency are worked out at runtime and are not serialized.
        /// </summary>
        [JsonIgnore]
        Tuple<double, double> TimeRange { get; }

        [JsonProperty("start")]
        double Start { get; }

        [JsonProperty("end")]
        double End { get; }

        [JsonProperty("event")]
        PhxBeaconTriggerEvent Event { get; }

        /// <summary>
        /// DependencyEvent is the event that must fire before this beacon is allowed to fire.
        /// </summary>
        [JsonProperty("dependency")]
        PhxBeaconTriggerEvent DependencyEvent { get; }

        [JsonIgnore]
        IPhxBeacon Dependency { get; }

        [JsonProperty("mode")]
        PhxBeaconFireMode Mode { get; }

        [JsonProperty("url")]
        List<string> Urls { get; }

        /// <summary>
        /// Activated becomes true after Activate is called. Once-per-session beacons use it to
        /// track when they were last sent.
        /// </summary>
        [JsonIgnore]
        bool Activated { get; }


        /// <summary>
        /// Activates this beacon, causing it to keep track of when it's been been sent so that adjacent
        /// Once-per-session beacons aren't cancelled out.
        /// </summary>
        void Activate();
    }
}
