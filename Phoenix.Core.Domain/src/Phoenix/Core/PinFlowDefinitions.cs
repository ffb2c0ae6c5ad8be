/*
 * Enums for PIN flow context, operation and state; each sets its zero value explicitly, UNKNOWN or
 * ENTRY.
 */
namespace Phoenix.Core
{
  public enum PinFlowContext
  {
    UNKNOWN = 0,
    PLAYBACK,
    PARENTAL
  }

  public enum PinFlowOperation
  {
    ENTRY = 0,
    SET,
    RESET,
    CHANGE
  }

  public enum PinFlowState
  {
    ENTRY = 0,
    CONFIRM,
    LOCKOUT,
    MESSAGE
  }
}
