/*
 * Converts API credentials to a string and back, so they can be kept as text.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IApiCredentialsSerializerService
{
    string Serialize(IApiCredentials credentials);
    IApiCredentials Deserialize(string content);
}
