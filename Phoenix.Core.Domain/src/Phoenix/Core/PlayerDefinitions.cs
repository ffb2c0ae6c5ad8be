using Newtonsoft.Json;
using System.Linq;

namespace Phoenix.Core
{
  /// <summary>
  /// Members are in the order a session passes through, from SESSION_START to SESSION_END. UNKNOWN
  /// is 0 and is the default.
  /// </summary>
  public enum PlayerSessionState
  {
    UNKNOWN = 0,
    SESSION_START,      // Asset selection made by user
    LOADING,            // Loading for playback has begun
    CONNECTION_SWITCHING,
    ASSET_STARTED,      // Error free connection made - transition to Player UI
    PLAYBACK_START,     // Indicates playback has actually begun
    PLAYBACK_PAUSE,
    PLAYBACK_RESUME,
    PLAYBACK_SEEKING,
    PLAYBACK_BUFFERING,
    ASSET_STOPPED,      // User aborted playback - transition away from Player UI
    ASSET_COMPLETED,    // Playback of asset reached conclusion
    /// <summary>
    /// Unlike ASSET_COMPLETED, this also says playback will not resume.
    /// </summary>
    PLAYBACK_COMPLETE,  // As per asset complete but informs that playback will not resume
    SESSION_END         // Asset selection completely ended
  }

  /// <summary>
  /// Events outside the state sequence.
  /// </summary>
  public enum PlayerSessionEvent
  {
    PLAYBACK_LICENSE_AQUIRED,
    PLAYBACK_BITRATE_CHANGED
  }

  public enum PlayerBehaviour
  {
    VOD = 0,
    LIVE
  }

  /// <summary>
  /// Where playback stands relative to the ads. PREROLL is 0.
  /// </summary>
  public enum PlayerBehaviourState
  {
    PREROLL = 0,
    MIDROLL,
    POSTROLL,
    CONTENT
  }
}
