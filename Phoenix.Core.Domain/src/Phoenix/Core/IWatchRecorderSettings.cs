using System.Collections.Generic;

namespace Phoenix.Core
{
  public interface IWatchRecorderSettings : ISettings
  {
    /// <summary>
    /// Stores the gids of the user's last watched live channel ids
    /// </summary>
    List<string> LastWatchedChannelIds { get; set; }

    /// <summary>
    /// Keyed by string, with a float duration as each value.
    /// </summary>
    Dictionary<string, float> LivePlayedDurations { get; set; }
  }
}
