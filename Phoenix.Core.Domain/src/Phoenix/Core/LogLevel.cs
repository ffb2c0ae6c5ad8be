/*
 * Log levels ordered from NONE to ALL, with values 0 to 3.
 */
namespace Phoenix.Core
{
  public enum LogLevel
  {
    NONE,
    BASIC,
    VERBOSE,
    ALL
  }
}
