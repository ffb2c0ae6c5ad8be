/*
 * Logs in to the Core API and stores the returned user token. ExecuteAsync posts the client id as
 * username to ApiCoreUrl/auth/login with locale and Core application headers, using the stored
 * ConfigR token as Bearer, so it relies on the token that GetConfigDataRUseCase stores. On HTTP
 * 200 it reads usertoken from the first registers entry, stores it as the Core token and saves.
 * FindOneBySerialNumberUseCase later sends that token as its usertoken header. The method returns
 * a success flag with the status, or (false, 0) on any exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Phoenix.Application.Interfaces.Services.ApiDecodeSignatureCoreService;
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.NetworkService;
using Phoenix.Application.Interfaces.UseCases.Api.Sessions.GetCoreTokenUseCase;
using Phoenix.Core.Domain.Entities.API;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Phoenix.Application.UseCases.Api.AppSessions.GetCoreTokenUseCase
{
    public sealed class GetCoreTokenUseCase : IGetCoreTokenUseCase
    {
        
        //Service
        private readonly IHttpClientService HttpClientService;
        private readonly IApiStorageCredentialsService ApiStorageCredentialsService;
        private readonly IApiDecodeSignatureCoreService ApiDecodeSignatureCoreService;

        
        // Constructor
        public GetCoreTokenUseCase(IHttpClientService httpClientService, IApiStorageCredentialsService apiStorageCredentialsService, IApiDecodeSignatureCoreService apiDecodeSignatureCoreService)
        {
            HttpClientService = httpClientService;
            ApiStorageCredentialsService = apiStorageCredentialsService;
            ApiDecodeSignatureCoreService = apiDecodeSignatureCoreService;
        }

        
        // Execute Getting Core Token
        public async Task<Tuple<bool, int>> ExecuteAsync()
        {
            try
            {
                
                // Obtém a assinatura decodificada;
                
                APISignatureCredentials SignatureDecoded = ApiDecodeSignatureCoreService.GetDecodedSignature();
                
                
                // Url
                
                string Url = $"{SignatureDecoded.ApiCoreUrl}/auth/login";

                
                // Add Headers
                
                List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("locale", "BR"),
                    new KeyValuePair<string, string>("application", SignatureDecoded.CoreApplicationKey)
                };

                // The Bearer value is read from storage, so it is whatever ConfigR token was last
                // set there.
                KeyValuePair<string, string> Authorization = new KeyValuePair<string, string>("Bearer", ApiStorageCredentialsService.GetConfigRToken());
                
                
                // Body
                
                string Body = JsonConvert.SerializeObject(new UserCoreSessionCredentials()
                {
                    Username = SignatureDecoded.PhoenixClientId,
                    Password = "<password>"
                });
                
                
                // Get Response
                
                var Response = await HttpClientService.SendPostRequestAsync(Url, Body, Headers, Authorization);
                // The body is read before the status check, so a failed read throws into the catch
                // even on non-200 replies.
                var ResponseBody = await Response.Content.ReadAsStringAsync();

                // Any non-200 status returns false with that code and leaves the stored Core token
                // unchanged.
                if (Response.StatusCode != HttpStatusCode.OK) return new Tuple<bool, int>(false, (int)Response.StatusCode);
                
                
                // Parse SToken
                
                var SToken = ((JObject)((JObject) JsonConvert.DeserializeObject(ResponseBody)).GetValue("registers").First).GetValue("usertoken").Value<string>();

                
                // Store SToken And Save
            
                ApiStorageCredentialsService.SetCoreToken(SToken);
                // Saves right after storing, as GetConfigDataRUseCase does for its token.
                ApiStorageCredentialsService.Save();

                return new Tuple<bool, int>(true, (int)Response.StatusCode);

            }
            catch (Exception)
            {
                // Exceptions end here, including a missing registers entry or usertoken field, and
                // give (false, 0).
                return new Tuple<bool, int>(false, 0);
            }
            
        }
        
    }
}
