/*
 * Operating system enum; ANDROID is 0 and is therefore the default value.
 */
namespace Phoenix.Core
{
  public enum OSEnvironment
  {
    ANDROID,
    IOS,
    WINDOWS,
    OSX
  }
}
