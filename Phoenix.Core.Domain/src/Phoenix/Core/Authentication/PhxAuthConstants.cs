/*
 * Names the identifier for an authentication provider that is unknown; its value is "unknown".
 */
namespace Phoenix.Core.Authentication;

public static class PhxAuthConstants
{
    public const string UnknownAuthProvider = "unknown";
}
