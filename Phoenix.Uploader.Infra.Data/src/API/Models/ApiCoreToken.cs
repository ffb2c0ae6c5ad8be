/*
 * Serializable JSON payload carrying a client id and secret key, mapped to the camelCase names
 * clientId and secretKey.
 */
using Newtonsoft.Json;
using System;

namespace Phoenix.Uploader.Infra.Data.API.Models
{
    [Serializable]
    internal sealed class ApiCoreToken
    {
        #region Attributes

        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("secretKey")]
        public string SecretKey { get; set; }

        #endregion
    }
}
