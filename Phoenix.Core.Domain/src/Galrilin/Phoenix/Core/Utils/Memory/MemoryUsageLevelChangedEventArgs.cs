using System;

namespace Galrilin.Phoenix.Core.Utils.Memory
{
  /// <summary>
  /// Data of a change of the memory usage level.
  /// </summary>
  public class MemoryUsageLevelChangedEventArgs : EventArgs
  {
  }
}
