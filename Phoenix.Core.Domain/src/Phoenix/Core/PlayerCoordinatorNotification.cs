/*
 * Coordinator notifications numbered from LOADING at 0 through FOREGROUND at 2.
 */
namespace Phoenix.Core
{
  public enum PlayerCoordinatorNotification : int
  {
    LOADING = 0,
    BACKGROUND,
    FOREGROUND,
  }
}
