/*
 * Settings contract that adds a single IPv6 address string to ISettings.
 */
namespace Phoenix.Core
{
    public interface IConfigSettings : ISettings
    {
        string IPAddressV6 { get; set; }
    }
}
