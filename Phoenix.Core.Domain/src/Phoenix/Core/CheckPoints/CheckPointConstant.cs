/*
 * Holds checkpoint names; each value equals its identifier, so nameof of any member gives the same
 * string.
 */
namespace Phoenix.Core.CheckPoints;

public static class CheckPointConstant
{
    public const string PrePlayback = "PrePlayback";
    public const string PostPlayback = "PostPlayback";
    public const string AppSetupCompleted = "AppSetupCompleted";
    public const string ConfigLoaded = "ConfigLoaded";
}
