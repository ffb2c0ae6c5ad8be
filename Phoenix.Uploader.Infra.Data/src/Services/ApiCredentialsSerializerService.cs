/*
 * Thin wrappers over Json.NET with default settings that turn credentials into a JSON string and
 * back; Deserialize targets the interface type directly.
 */
using Newtonsoft.Json;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class ApiCredentialsSerializerService : IApiCredentialsSerializerService
    {
        public IApiCredentials Deserialize(string content)
        {
            return JsonConvert.DeserializeObject<IApiCredentials>(content);
        }

        public string Serialize(IApiCredentials credentials)
        {
            return JsonConvert.SerializeObject(credentials);
        }
    }
}
