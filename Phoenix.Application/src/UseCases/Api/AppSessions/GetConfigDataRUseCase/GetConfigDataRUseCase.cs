/*
 * Requests a ConfigR API token and stores it. ExecuteAsync reads the decoded signature and the key
 * pair, then posts the client id and private key to the ConfigR token endpoint. On HTTP 200 it
 * takes token and validAt from the first entry of the response's registers array, stores both and
 * saves. Later calls in GetCoreTokenUseCase and FindOneBySerialNumberUseCase read the stored token
 * as their Bearer value. The method returns a success flag with the HTTP status, or (false, 0) on
 * any exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.NetworkService;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetConfigDataRUseCase;
using Phoenix.Core.Domain.Entities.API;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Phoenix.Application.UseCases.Api.AppSessions.GetConfigDataRUseCase
{

    /// <summary>
    /// Keeps no state beyond its three injected services.
    /// </summary>
    public sealed class GetConfigDataRUseCase : IGetConfigDataRUseCase
    {     
        
        //Service
        private readonly IHttpClientService HttpClientService;
        private readonly IApiStorageCredentialsService APIStorageCredentialsService;
        private readonly IApiDecodeSignatureCoreService ApiDecodeSignatureCoreService;

        // Constructor
        public GetConfigDataRUseCase(IHttpClientService httpClientService, IApiStorageCredentialsService apiStorageCredentialsService, IApiDecodeSignatureCoreService apiDecodeSignatureCoreService)
        {
            HttpClientService = httpClientService;
            APIStorageCredentialsService = apiStorageCredentialsService;
            ApiDecodeSignatureCoreService = apiDecodeSignatureCoreService;
        }
        
        
        
        // Execute Getting ConfigR Token
        public async Task<Tuple<bool, int>> ExecuteAsync()
        {
            try
            {
                
                // Obtém a assinatura decodificada;
                
                APISignatureCredentials SignatureDecoded = ApiDecodeSignatureCoreService.GetDecodedSignature();

                // Chave Secreta
                
                (string Key, string PrivateKey) = ApiDecodeSignatureCoreService.GetSecretKeyId();

                
                // Url
                
                string Path = $"/authentication/getApiToken/";
                
                // The key id is appended directly after the trailing slash of the path, giving
                // base URL + /authentication/getApiToken/ + key.
                string Url = $"{SignatureDecoded.ApiConfigRUrl}{Path}{Key}";

                
                // Add Headers
                
                List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("locale", "BR"),
                    new KeyValuePair<string, string>("application", SignatureDecoded.PhoenixApplicationKey)
                };

                
                // Body
                
                string Body = JsonConvert.SerializeObject(new CoreTokenCredentials(SignatureDecoded.PhoenixClientId, PrivateKey));

                
                // Get Response
                
                var Response = await HttpClientService.SendPostRequestAsync(Url, Body, Headers);
                
                // Any status other than 200, other 2xx codes included, returns false with that
                // status code and leaves the stored token unchanged.
                if (Response.StatusCode != HttpStatusCode.OK)
                {
                    var errorResponseBody = await Response.Content.ReadAsStringAsync();
                    return new Tuple<bool, int>(false, (int)Response.StatusCode);
                }
                
                var ResponseBody = await Response.Content.ReadAsStringAsync();

                
                // Fetch Register
                
                JObject Registers = (JObject)((JObject) JsonConvert.DeserializeObject(ResponseBody)).GetValue("registers").First;
                
                
                // Parse ConfigR Token && Parse ValidAt
                
                var ConfigRToken = Registers.GetValue("token").Value<string>();
                // If registers is missing or empty, or token or validAt is absent, one of these
                // lookups throws and the catch returns (false, 0).
                var ValidAt = Registers.GetValue("validAt").Value<long>();
                
                
                // Store ConfigR Token && Store ValidAt && Save
                
                APIStorageCredentialsService.SetConfigRToken(ConfigRToken);
                APIStorageCredentialsService.SetValidAtFromConfigRToken(ValidAt);
                // Called after both setters, so a single save covers the token and its validity
                // time together.
                APIStorageCredentialsService.Save();
                

                // The status here is always 200.
                return new Tuple<bool, int>(true, (int)Response.StatusCode);
            }
            catch (Exception)
            {
                // Network, JSON and storage exceptions all end here. The code 0 tells an exception
                // apart from an HTTP failure, which carries the real status.
                return new Tuple<bool, int>(false, 0);
            }
            
        }

        


    }
}
