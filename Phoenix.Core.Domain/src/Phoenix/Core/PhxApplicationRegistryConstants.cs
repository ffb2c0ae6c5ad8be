/*
 * String keys for registry entries, grouped in nested classes for device and login.
 */
namespace Phoenix.Core;

public static class PhxApplicationRegistryConstants
{
    public static class Device
    {
        public const string Name = "device.nickname";
    }

    public static class Login
    {
        public const string GivenName = "login.givenName";
        public const string Username = "login.username";
    }
}
