/*
 * Distinguishes system from user origin; SYSTEM is the zero default.
 */
namespace Phoenix.Core
{
  public enum IntentSource
  {
    SYSTEM = 0,
    USER = 1,
  }
}
