/*
 * Loading states, with NONE as the zero default.
 */
namespace Phoenix.Core
{
  public enum LoadingState
  {
    NONE,
    LOADING,
    LOADED,
    FAILED
  }
}
