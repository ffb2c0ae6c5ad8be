/*
 * Sends JSON POST requests and GET requests through a single HttpClient that each service instance
 * creates with a timeout, 5 seconds by default. Both methods write the authorization and the extra
 * headers into the client's default headers. Those values therefore stay in place for later calls
 * on the same instance. After each send, a finally block cancels the pending requests on the
 * client. GET also checks the response status against an expected one.
 */
using Newtonsoft.Json;
using Phoenix.Application.Interfaces.Services.NetworkService;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Phoenix.Infrastructure.Data.Adapters.Services.NetworkService
{
    public sealed class HttpClientService : IHttpClientService
    {
        #region [Private Fields]
        private readonly TimeSpan SecondsTimeOut;
        private const string MEDIA_TYPE = "application/json";
        private readonly HttpClient _httpClient;
        #endregion

        public HttpClientService(int secondsTimeout = 5)
        {
            SecondsTimeOut = TimeSpan.FromSeconds(secondsTimeout);

            // The field has no initializer, so the constructor always creates the client.
            if(_httpClient is null)
                _httpClient = new HttpClient { Timeout = SecondsTimeOut };
        }




        #region [Implemented Interface Methods]
        /// <summary>
        /// The response is returned whatever its status code, so callers must check success
        /// themselves.
        /// </summary>
        public async Task<HttpResponseMessage> SendPostRequestAsync(string url, string body, List<KeyValuePair<string, string>> headers = null, KeyValuePair<string, string>? authorization = default)
        {
            if (string.IsNullOrEmpty(body) || string.IsNullOrEmpty(url))
                throw new HttpRequestException("The body or url cannot is null or empty.");

            try
            {
                // The key becomes the scheme and the value the parameter, so ("Bearer", "abc")
                // sends "Authorization: Bearer abc". If a later call passes no authorization, the
                // earlier value is still sent.
                if (!(authorization is null))
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(authorization.Value.Key, authorization.Value.Value);

                // Headers are set on the client defaults, not the request, so values from earlier
                // calls stay in place; a name given again replaces its earlier value.
                headers?.ForEach(h => { _httpClient.DefaultRequestHeaders.Remove(h.Key); _httpClient.DefaultRequestHeaders.Add(h.Key, h.Value); });

                // The client has no base address, so a relative or malformed URL throws
                // UriFormatException here.
                var uri = new Uri(url);
                var data = new StringContent(body, Encoding.UTF8, MEDIA_TYPE);

                return await _httpClient.PostAsync(uri, data);
            }
            finally
            {
                // Runs once the awaited send has finished or failed. It also cancels any other
                // request still pending on this same client.
                _httpClient.CancelPendingRequests();
            }

        }

        public async Task<HttpResponseMessage> SendGetRequestAsync(string url, List<KeyValuePair<string, string>> headers, HttpStatusCode statusCode = HttpStatusCode.OK, KeyValuePair<string, string>? authorization = default)
        {
            UrlValidation(url);

            try
            {
                if (!(authorization is null))
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(authorization.Value.Key, authorization.Value.Value);

                headers?.ForEach(h => { _httpClient.DefaultRequestHeaders.Remove(h.Key); _httpClient.DefaultRequestHeaders.Add(h.Key, h.Value); });

                var uri = new Uri(url);
                var requestResult = await _httpClient.GetAsync(uri);

                // For example, a 404 response when 200 is expected has its body read and parsed,
                // and then a HttpRequestException is thrown.
                if (requestResult.StatusCode != statusCode)
                {
                    var messageError = JsonConvert.DeserializeObject(await requestResult.Content.ReadAsStringAsync());
                    throw new HttpRequestException("Status code did not math!");
                }


                return requestResult;
            }
            finally
            {
                _httpClient.CancelPendingRequests();
            }

        }
        #endregion




        #region [Private Methods]
        /// <summary>
        /// Only null and empty are rejected here. A URL made of whitespace passes this check and
        /// fails later at new Uri.
        /// </summary>
        private void UrlValidation(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new HttpRequestException("The url cannot is null or empty.");
        }
        #endregion            

    }
}
