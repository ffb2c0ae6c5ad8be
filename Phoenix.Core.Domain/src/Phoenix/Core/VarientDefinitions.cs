using Newtonsoft.Json;

namespace Phoenix.Core
{
  /// <summary>
  /// ZenvimexGo is 0 and is the default value.
  /// </summary>
  public enum ProductType
  {
    ZenvimexGo = 0,
    Presto,
    ZenvimexGoKids,
    ZenvimexPlay
  }

  public enum RemoteRecordStatus
  {
    RR_NONE = 0,
    RR_AVAILABLE,
    RR_SCHEDULED
  }
}
