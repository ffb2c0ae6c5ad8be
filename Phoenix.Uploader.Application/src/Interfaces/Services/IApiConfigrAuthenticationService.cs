/*
 * Contract for API authentication. The credentials are passed by reference so an implementation
 * can replace them.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IApiConfigrAuthenticationService
{
    void Execute(ref IApiCredentials credentials);
}
