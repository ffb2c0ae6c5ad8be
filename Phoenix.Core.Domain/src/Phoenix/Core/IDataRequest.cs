/*
 * Fluent HTTP request builder. Each With, cache, retry and connection-check method returns an
 * IDataRequest so options chain, and GetAsync ends the chain with the raw HttpResponseMessage.
 * Query, post and header values are exposed back as string dictionaries.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IDataRequest
    {

        IDictionary<string, string> GetParams { get; }

        IDictionary<string, string> PostParams { get; }

        IDictionary<string, string> Headers { get; }

        string Url { get; }

        HttpContentType PostEncoding { get; }

        IDataRequest WithUrl(string url);

        IDataRequest WithQueryParameters(IDictionary<string, string> queryParams);

        IDataRequest WithQueryParameter(string key, string value);

        /// <summary>
        /// The two overloads set the body either as key-value pairs or as a prebuilt string, each
        /// tagged with an HttpContentType.
        /// </summary>
        IDataRequest WithContent(HttpContentType type, IDictionary<string, string> postParams);

        IDataRequest WithContent(HttpContentType type, string bodyString);

        IDataRequest CacheResponse(bool enabled);

        IDataRequest ConfigureOfflineCache();

        IDataRequest WithNumberOfRetries(int retries);

        Task<HttpResponseMessage> GetAsync(LogLevel logLevel = LogLevel.ALL);

        IDataRequest InvalidateCache();

        IDataRequest PreventConnectionCheck();

        IDataRequest UseManaged();

        IDataRequest WithHeaders(IDictionary<string, string> headers);
    }
}
