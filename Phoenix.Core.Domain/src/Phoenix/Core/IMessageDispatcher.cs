/*
 * Wraps an HttpClient that is set up by Initialise, with flags for disabling the cache and for
 * managed mode, and sends or posts requests asynchronously.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;

namespace Phoenix.Core
{
    public interface IMessageDispatcher
    {
        void Initialise(bool disableCache = false, bool managed = false);

        HttpClient Client { get; }

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token = new CancellationToken());

        Task<HttpResponseMessage> PostAsync(string url, HttpContent body);
    }
}
