/*
 * List view model exposing an item count and a Synchronous flag, with refresh calls returning
 * bool, Task<bool> and void.
 */
using System.Threading.Tasks;

namespace Phoenix.Core.Carousels
{
  public interface IPhxObjectListViewModel
  {
    bool Synchronous { get; }
    int ItemCount { get; }
    bool Refresh();

    Task<bool> RefreshAsync();

    void RefreshWhenReady();
  }
}
