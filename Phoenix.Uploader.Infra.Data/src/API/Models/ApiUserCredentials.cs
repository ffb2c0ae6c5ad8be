/*
 * JSON body holding a username and password, serialized under the lowercase keys username and
 * password.
 */
using Newtonsoft.Json;

namespace Phoenix.Uploader.Infra.Data.API.Models
{
    internal sealed class ApiUserCredentials
    {
        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
