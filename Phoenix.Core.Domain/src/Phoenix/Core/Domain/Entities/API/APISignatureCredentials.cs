/*
 * Plain settable holder for API URLs, application keys, client credentials and hash algorithm
 * settings; nothing in it checks or fills in any value.
 */
namespace Phoenix.Core.Domain.Entities.API
{
  public sealed class APISignatureCredentials
  {
    public string ApiConfigRUrl { get; set; }
    public string ApiCoreUrl { get; set; }
    public string CoreApplicationKey { get; set; }
    public string PhoenixClientId { get; set; }
    public string PhoenixSecretKey { get; set; }
    public string PhoenixApplicationKey { get; set; }
    public string HashCryptoAlgorithm { get; set; }
    public string HashCryptoKey { get; set; }
  }
}
