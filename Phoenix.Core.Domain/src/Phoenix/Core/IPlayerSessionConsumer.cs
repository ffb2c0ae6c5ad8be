/*
 * Receives player session callbacks: state changes and events with the asset and session info,
 * seek start and completion with target and actual times, ad start and end, and pause and resume.
 * Setup goes through InitialiseAsync and ApplyPlayerContext, and Cleanup ends it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using XSUP.Core;

namespace Phoenix.Core
{
  public interface IPlayerSessionConsumer
  {
    bool SupportsOfflineAssets();
    Task InitialiseAsync();
    void ApplyPlayerContext(IXSUPlayer player);

    void ConsumeSessionStateChanged(PlayerSessionState state, IAsset asset, PlaybackSessionInfo info);
    void ConsumeSessionEvent(PlayerSessionEvent evt, IAsset asset, PlaybackSessionInfo info);

    void ConsumeSeekStarted(TimeSpan target);
    void ConsumeSeekComplete(TimeSpan target, TimeSpan actual);

    void ConsumeAdStart(IAsset asset, PlaybackSessionInfo info);
    void ConsumeAdEnd(IAsset asset, PlaybackSessionInfo info);

    void OnPause();
    void OnResume();

    void Cleanup();
  }
}
