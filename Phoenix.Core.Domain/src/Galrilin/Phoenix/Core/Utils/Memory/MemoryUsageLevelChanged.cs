/*
 * Callback for a memory usage level change; it takes only the event args and no sender.
 */
namespace Galrilin.Phoenix.Core.Utils.Memory
{
  public delegate void MemoryUsageLevelChanged(MemoryUsageLevelChangedEventArgs eventArgs);
}
