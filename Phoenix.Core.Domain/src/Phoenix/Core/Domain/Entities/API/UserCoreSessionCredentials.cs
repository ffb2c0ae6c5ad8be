/*
 * Username and password pair, serialized under lowercase username and password JSON keys.
 */
using Newtonsoft.Json;

namespace Phoenix.Core.Domain.Entities.API
{
  public sealed class UserCoreSessionCredentials
  {
    [JsonProperty("username")]
    public string Username { get; set; }
    [JsonProperty("password")]
    public string Password { get; set; }
  }
}
