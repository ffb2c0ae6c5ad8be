/*
 * Adds a settable device to kick off to the base authentication credentials.
 */
namespace Phoenix.Core.Authentication;

public interface IPhxAuthenticationCredentials : IAuthenticationCredentials
{
    IDeviceInfo DeviceToKickOff { get; set; }
}
