/*
 * Gets the configuration-API token: it loads credentials from ApiConfig, derives a client id and
 * secret key through ScrambleSecretKey, posts them, and stores the returned token and validity on
 * the credentials. The core login sends ConfigrToken as its bearer, so this call must come before
 * it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Infra.Data.API;
using Phoenix.Uploader.Infra.Data.API.Models;
using RestSharp;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class ApiConfigrAuthenticationService : IApiConfigrAuthenticationService
    {
        public void Execute(ref IApiCredentials credentials)
        {            
            // The ref parameter is overwritten here, so anything the caller set on the object it
            // passed in is dropped.
            credentials = ApiConfig.GetCredentials();
            var secretKeyId = ScrambleSecretKey.Execute(credentials);
            
            string resource = "/authentication/getApiToken/";
            var client = new RestClient((credentials.ApiConfigRUrl ?? string.Empty).Replace("https://", "https://dev."));
            var request = new RestRequest(resource + secretKeyId.ClientId, Method.Post);
            
            request.AddHeader("locale", "BR");
            request.AddHeader("accept", "*/*");            
            request.AddHeader("application", credentials.PhoenixApplicationKey);
            request.AddHeader("content-type", "application/json");
            var token = new ApiCoreToken { ClientId = credentials.PhoenixClientId, SecretKey = secretKeyId.SecretKey };
            request.AddJsonBody(token);
            RestResponse response = client.Execute(request);

            if (response.IsSuccessStatusCode)
            {
                // Expects a body shaped like {registers:[{token, validAt}]} and reads the first
                // element; on a failed status nothing is stored.
                JObject registers = (JObject)((JObject)JsonConvert.DeserializeObject(response.Content))["registers"].First;

                string _token = registers["token"].Value<string>();
                long validAt = registers["validAt"].Value<long>();

                credentials.ConfigrToken = _token;
                credentials.ValidAt = validAt;
            }
        }

    }
}
