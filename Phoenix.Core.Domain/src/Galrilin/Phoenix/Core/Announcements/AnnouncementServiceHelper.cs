/*
 * Combines announcement download with a one-file disk cache in an Announcements folder under the
 * user's application-data directory. GetAnnouncements passes a fixed relative API path to the
 * AnnouncementRetriever singleton and returns its text, which is empty when retrieval fails.
 * SetCache replaces Announcements.json with the given text. GetFromCache reads that file back, or
 * returns an empty string when it does not exist.
 */
using Galrilin.Phoenix.Core.Utils;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Galrilin.Phoenix.Core.Announcements
{
    /// <summary>
    /// Announcements Helper
    /// </summary>
    public static class AnnouncementServiceHelper
    {
        private const string Announcements = "Announcements";
        private const string CacheFileName = "Announcements.json";
        /// <summary>
        /// Relative path that AnnouncementRetriever resolves against the authentication service's
        /// SSO authority.
        /// </summary>
        private static string api = "api/v1/announcements";

        /// <summary>
        /// Gets the announcements.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public static async Task<string> GetAnnouncements(CancellationToken cancellationToken)
        {
            return await AnnouncementRetriever.Instance.GetAsync(api, cancellationToken);
        }

        /// <summary>
        /// Gets from cache.
        /// </summary>
        /// <returns></returns>
        public static string GetFromCache()
        {
            // Must produce the same path that SetCache builds, or the cache written there would
            // never be found.
            string cachePath = Path.Combine(AppEnvironment.GetUserAppDataDirectory(), Announcements, CacheFileName);

            if (File.Exists(cachePath))
            {
                return File.ReadAllText(cachePath);
            }

            // A missing file yields the same empty string as a cached file that holds empty text.
            return string.Empty;
        }

        /// <summary>
        /// Sets the cached data.
        /// </summary>
        /// <param name="cacheData">The cache data.</param>
        /// <exception cref="System.Exception">Cann't write file</exception>
        public static void SetCache(string cacheData)
        {
            // The folder path is kept separately from the file path because the folder has to
            // exist before the file can be written.
            string cacheFileDirectory = AppEnvironment.GetUserAppDataDirectory();
            cacheFileDirectory = Path.Combine(cacheFileDirectory, Announcements);
            string cachePath = Path.Combine(cacheFileDirectory, CacheFileName);

            try
            {
                if (!Directory.Exists(cacheFileDirectory))
                {
                    Directory.CreateDirectory(cacheFileDirectory);
                }

                // Any existing file is removed first, so the file afterwards holds exactly the new
                // text.
                if (File.Exists(cachePath))
                {
                    File.Delete(cachePath);
                }

                File.WriteAllText(cachePath, cacheData);
            }
            catch (Exception e)
            {
                // Failures in creating the folder, deleting or writing are all rethrown as a plain
                // Exception with the original as the inner exception, so callers must catch
                // Exception to handle them.
                throw new Exception("Cann't write file", e);
            }
        }

        /// <summary>
        /// Gets the class method sepatator.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns></returns>
        private static string GetClassMethodSeparator(MethodBase method)
        {
            if (method == null)
            {
                return string.Empty;
            }

            return !method.Name.StartsWith(".") ? "." : string.Empty;
        }
    }
}
