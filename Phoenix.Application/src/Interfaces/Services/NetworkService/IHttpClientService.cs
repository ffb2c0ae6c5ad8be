/*
 * Declares asynchronous POST and GET calls that return the raw HttpResponseMessage. Headers are
 * key-value pairs, and authorization is an optional key-value pair.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.NetworkService
{
    public interface IHttpClientService
    {
        Task<HttpResponseMessage> SendPostRequestAsync(
            string url,
            string body,
            List<KeyValuePair<string, string>> headers = null,
            KeyValuePair<string, string>? authorization = null);

        /// <summary>
        /// Unlike the POST call, this one requires headers to be passed explicitly, and it takes a
        /// status code argument that defaults to OK.
        /// </summary>
        Task<HttpResponseMessage> SendGetRequestAsync(
            string url,
            List<KeyValuePair<string, string>> headers,
            HttpStatusCode statusCode = HttpStatusCode.OK,
            KeyValuePair<string, string>? authorization = null);
    }
}
