/*
 * Extends the session consumer with an asynchronous check on whether to transition to a given
 * state for an asset.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
  public interface IPlayerSessionController : IPlayerSessionConsumer
  {
    Task<bool> ShouldTransitionToAsync(PlayerSessionState state, IAsset asset);
  }
}
