/*
 * Player kind, none, default or FairPlay; None is the zero default.
 */
namespace Phoenix.Core
{
  public enum PlayerType
  {
    None,
    Default,
    FairPlay
  }
}
