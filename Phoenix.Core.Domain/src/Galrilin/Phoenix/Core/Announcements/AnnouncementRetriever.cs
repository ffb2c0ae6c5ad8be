/*
 * Fetches announcement text over HTTP from the single-sign-on authority of the authentication
 * service, through one process-wide instance created on first use. GetAsync sends the bearer token
 * from ServiceManager.AuthenticationService and returns the response body. It returns an empty
 * string when the service is unavailable, the token is empty, or the status is not a success. It
 * also returns an empty string after logging an HttpRequestException; other exceptions, such as
 * cancellation, reach the caller.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Announcements
{
    /// <summary>
    /// Retrieves announcements
    /// </summary>
    public sealed class AnnouncementRetriever
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static AnnouncementRetriever Instance => _announcementRetriever.Value;

        /// <summary>
        /// Lazy in its default mode builds the instance once, even when several threads read
        /// Instance at the same moment.
        /// </summary>
        private static readonly Lazy<AnnouncementRetriever> _announcementRetriever =
            new Lazy<AnnouncementRetriever>(() => new AnnouncementRetriever());

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnouncementRetriever"/> class.
        /// </summary>
        private AnnouncementRetriever()
        {

        }

        /// <summary>
        /// Retrieves announcements.
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetAsync(string api, CancellationToken cancellationToken)
        {
            // Each call builds and disposes its own client, so the base address and headers set
            // below belong to this request only.
            using (var client = new HttpClient())
            {
                try
                {
                    ServiceManager.AuthenticationService.GetBearerToken();

                    // Both conditions must hold, otherwise no request is sent and the method falls
                    // through to the empty result.
                    if (ServiceManager.IsAuthenticationServiceAvailable && !string.IsNullOrEmpty(ServiceManager.AuthenticationService.GetBearerToken()))
                    {
                        string bearerToken = ServiceManager.AuthenticationService.GetBearerToken() ?? string.Empty;
                        string ssoAuthority = ServiceManager.AuthenticationService.SsoAuthority;
                        // The api argument is a relative path resolved against this base, so
                        // whether the authority ends in a slash decides if its last path segment
                        // is kept.
                        client.BaseAddress = new Uri(ssoAuthority);
                        client.DefaultRequestHeaders.Add("Get", "application/json");
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);

                        var response = await client.GetAsync(api, cancellationToken);

                        // A non-success status is not logged and ends in the same empty string as
                        // a missing token.
                        if (response.IsSuccessStatusCode)
                        {
                            return await response.Content.ReadAsStringAsync();
                        }
                    }
                }
                catch (HttpRequestException httpRequestException)
                {
                    // Only HttpRequestException is caught here; a TaskCanceledException from the
                    // cancellation token still propagates.
                    LoggingServiceProxy.Error("An exception occurred trying to download announcements", httpRequestException);
                }

                return string.Empty;
            }
        }
    }
}
