/*
 * Video quality and screen state enums; HIGH and STATE_UNKNOWN are their zero defaults.
 */
using Newtonsoft.Json;
using Phoenix.Core;

namespace Phoenix.Core
{
  public enum VideoQuality
  {
    HIGH,
    MEDIUM,
    LOW
  }

  public enum ScreenState
  {
    STATE_UNKNOWN,
    STATE_OFF,
    STATE_ON
  }
}
