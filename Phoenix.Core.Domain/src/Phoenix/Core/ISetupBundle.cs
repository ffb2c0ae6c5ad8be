/*
 * Setup bundle exposing version info, observable menu items and a copy manager, with fallback and
 * expiry flags and an Expire call.
 */
using System.Collections.ObjectModel;

namespace Phoenix.Core
{
  public interface ISetupBundle
  {
    VersionInfo Version { get; }
    ObservableCollection<MenuItem> MenuItems { get; }
    IAppCopyManager AppCopyManager { get; }

    bool UsingFallback { get; }
    bool Expired { get; }
    void Expire();
  }
}
