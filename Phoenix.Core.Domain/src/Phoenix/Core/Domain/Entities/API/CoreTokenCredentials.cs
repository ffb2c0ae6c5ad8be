/*
 * Carries a client id and secret key that serialize as clientId and secretKey, both required
 * non-empty at construction.
 */
using Newtonsoft.Json;
using Phoenix.Core.Domain.Validation;

namespace Phoenix.Core.Domain.Entities.API
{
  public sealed class CoreTokenCredentials
  {
    [JsonProperty("clientId")]
    public string ClientId { get; set; }
    [JsonProperty("secretKey")]
    public string SecretKey { get; set; }

    public CoreTokenCredentials(string clientId, string secretKey)
    {
      Validation(ref clientId, ref secretKey);

      ClientId = clientId;
      SecretKey = secretKey;
    }

    /// <summary>
    /// Both values are checked through AppException.When; the public setters skip this, so later
    /// assignments are unchecked.
    /// </summary>
    private void Validation(ref string clientId, ref string secretKey)
    {
      AppException.When(string.IsNullOrEmpty(clientId), "Client id is null or empty");
      AppException.When(string.IsNullOrEmpty(secretKey), "Secret key is null or empty");
    }
  }
}
