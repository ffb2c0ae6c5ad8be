/*
 * Groups the URLs, application keys, client id and secret, hash settings and tokens for the core
 * and config APIs into one mutable object; the protected constructor means only derived types can
 * be created.
 */
namespace Phoenix.Uploader.Domain.Interfaces
{
    public abstract class IApiCredentials
    {
        public string ApiConfigRUrl { get; set; }
        public string ApiCoreUrl { get; set; }
        public string CoreApplicationKey { get; set; }
        public string PhoenixClientId { get; set; }
        public string PhoenixSecretKey { get; set; }
        public string PhoenixApplicationKey { get; set; }
        public string HashCryptoAlgorithm { get; set; }
        public string HashCryptoKey { get; set; }
        public string CoreToken { get; set; }
        public string ConfigrToken { get; set; }
        public long ValidAt { get; set; }

        protected IApiCredentials() { }
    }
}
