/*
 * Logs in to the core API and stores the returned user token on the credentials. It needs
 * ConfigrToken already filled in, since that token is sent as the bearer, and the CoreToken it
 * sets is what the upload service sends.
 */
using Newtonsoft.Json;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Infra.Data.API.Models;
using RestSharp;
using Newtonsoft.Json.Linq;
using System;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class ApiCoreAuthenticationService : IApiCoreAuthenticationService
    {
        public void Execute(ref IApiCredentials credentials)
        {
            
            string resource = "/auth/login/";
            // Uses the same dev. host rewrite as the other API services.
            var client = new RestClient((credentials.ApiCoreUrl ?? string.Empty).Replace("https://", "https://dev."));
            var request = new RestRequest(resource, Method.Post);

            var user = new ApiUserCredentials { Username = credentials.PhoenixClientId, Password = "<API_CORE_USER_PASSWORD>" };

            request.AddHeader("locale", "BR");
            request.AddHeader("accept", "*/*");            
            request.AddHeader("content-type", "application/json");
            request.AddHeader("authorization", "Bearer " + credentials.ConfigrToken);
            request.AddHeader("application", credentials.CoreApplicationKey);            
            request.AddJsonBody(user);
            RestResponse response = client.Execute(request);

            if (response.IsSuccessStatusCode)
            {
                // Reads usertoken from the first element of the registers array; a failed status
                // leaves CoreToken unchanged.
                var usertoken =
                    ((JObject)((JObject)JsonConvert.DeserializeObject(response.Content))["registers"].First)["usertoken"].Value<string>();

                credentials.CoreToken = usertoken;
            }
        }

    }
}
