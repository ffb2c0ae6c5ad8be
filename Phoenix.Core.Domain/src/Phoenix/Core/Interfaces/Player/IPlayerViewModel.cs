/*
 * Exposes a player and a current video item, both settable.
 */
using XSUP.Core;

namespace Phoenix.Core.Interfaces.Player
{
  public interface IPlayerViewModel
  {
    IXSUPlayer Player { get; set; }
    XSUVideoItem CurrentItem { get; set; }
  }
}
