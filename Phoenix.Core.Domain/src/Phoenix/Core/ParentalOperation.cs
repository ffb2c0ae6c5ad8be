/*
 * Parental entry kind, from settings or on the fly; SETTINGS_ENTRY is the default.
 */
namespace Phoenix.Core
{
  public enum ParentalOperation
  {
    SETTINGS_ENTRY,
    ON_THE_FLY_ENTRY
  }
}
