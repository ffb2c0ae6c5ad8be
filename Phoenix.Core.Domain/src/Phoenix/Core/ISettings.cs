/*
 * Settings that can be reloaded and persisted asynchronously.
 */
using System.Threading.Tasks;

namespace Phoenix.Core
{
  public interface ISettings
  {
    Task ReloadAsync();
    Task PersistAsync();
  }
}
