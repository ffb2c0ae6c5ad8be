/*
 * Serializable settings that hold a settable object source and expose a SettingsChanged event.
 */
using Galrilin.Phoenix.Core.Objects;
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Pks
{
  public interface IPksSettings : ISerializable
  {
    event EventHandler SettingsChanged;

    IObjectSource Source { get; set; }
  }
}
