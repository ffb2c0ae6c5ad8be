/*
 * Presentation hint kinds Close, PopTo and PopDeck; Close is the zero default.
 */
using Phoenix.Core;

namespace Phoenix.Core
{
  public enum PhxPresentationHintType
  {
    Close,
    PopTo,
    PopDeck
  }
}
