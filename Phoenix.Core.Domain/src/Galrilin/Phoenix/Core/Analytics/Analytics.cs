/*
 * Sends analytics track events as JSON over HTTP, and stores them in a local file when they cannot
 * be delivered. AnalyticsServiceHelper.Track adds organization, product, environment, version,
 * machine, MAC address, user and UTC time to the caller's property dictionary. It wraps the result
 * as a track event and starts AnalyticsSender.PostAsync without awaiting it. PostAsync posts with
 * the bearer token to the SSO authority's address; on success it may start SingletonQueueReader,
 * on 400 it drops the event, and on other failures, missing authentication or network errors it
 * passes the JSON to FileWriter, which appends it through JsonFileAppender.
 */
using Newtonsoft.Json;
using Galrilin.Phoenix.Core.Diagnostics;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Plugins.ServicePlugins;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Shell;
using Galrilin.Phoenix.Core.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using Galrilin.Phoenix.Core.Diagnostics.Analytics;

namespace Galrilin.Phoenix.Core.Analytics
{ 
    /// <summary>
    /// Holds no state; each call creates and disposes its own HttpClient, so nothing carries over
    /// between posts.
    /// </summary>
    internal class AnalyticsSender
    {
        /// <summary>
        /// Completes with null on every handled path; results reach callers only through logs and
        /// the queue file. An exception other than the two caught types faults the returned task
        /// instead. api is a relative path resolved against the SSO authority, e.g.
        /// "/api/v1/analytics".
        /// </summary>
        public async Task<JObject> PostAsync(string api, Dictionary<string, object> data)
        {
            LoggingServiceProxy.Info("PostAsync started");
            string UrlFromAuth = "";
            using (var client = new HttpClient())
            {
                var mediaType = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                string token = "";
                // Serialized once up front so that the same JSON text is either posted or queued,
                // whichever path is taken.
                var jsonData = JsonConvert.SerializeObject(data);
                try
                {
                    // A null or empty token sends the event to the queue rather than posting it
                    // without authorization.
                    if (ServiceManager.IsAuthenticationServiceAvailable && !string.IsNullOrEmpty(ServiceManager.AuthenticationService.GetBearerToken()))
                    {
                        token = ServiceManager.AuthenticationService.GetBearerToken() ?? "";
                        UrlFromAuth = ServiceManager.AuthenticationService.SsoAuthority;
                        // A relative or malformed SsoAuthority makes the Uri constructor throw
                        // UriFormatException, which is not among the caught types.
                        client.BaseAddress = new Uri(UrlFromAuth);
                        client.DefaultRequestHeaders.Accept.Add(mediaType);
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                        var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                        var response = await client.PostAsync(api, content);
                        if (response.IsSuccessStatusCode)
                        {
                            LoggingServiceProxy.Info("PostAsync completed successfully.");
                            // The reader is started only after a post succeeds, which shows the
                            // server is reachable, and only when its inUse flag is false.
                            if (SingletonQueueReader.Instance != null && !SingletonQueueReader.Instance.inUse)
                            {
                                LoggingServiceProxy.Info("processQueue Started.");
                                SingletonQueueReader.Instance.processQueue(UrlFromAuth, api, token);
                            }
                        }
                        else if (response.StatusCode == HttpStatusCode.BadRequest)
                        {
                            LoggingServiceProxy.Error("PostAsync unsuccessful; bad request, dropping tracking event.");
                        }
                        else
                        {
                            LoggingServiceProxy.Info("PostAsync unsuccessful; New item added to Analytics Queue.");
                            new FileWriter().queueWriter(jsonData);
                        }
                    }
                    else
                    {
                        LoggingServiceProxy.Info("Authentication Service unavailable; New item added to Analytics Queue.");
                        new FileWriter().queueWriter(jsonData);
                    }
                }
                catch (HttpRequestException ex)
                {
                    LoggingServiceProxy.Error("An exception occurred trying to connect to the analytics server", ex);
                    LoggingServiceProxy.Info("New item added to Analytics Queue.");
                    new FileWriter().queueWriter(jsonData);
                }
                catch (TaskCanceledException ex)
                {
                    LoggingServiceProxy.Error("The request to the analytics server timed out", ex);
                    LoggingServiceProxy.Info("New item added to Analytics Queue.");
                    new FileWriter().queueWriter(jsonData);
                }
                return null;
            }
        }
    }
    /// <summary>
    /// Static entry point for tracking; its static fields are set once per process, when the class
    /// is first used.
    /// </summary>
    public static class AnalyticsServiceHelper
    {
        private static string api = "/api/v1/analytics";
        /// <summary>
        /// Read once during type initialization; later changes to AnalyticsCredentials.IsActive do
        /// not affect Track.
        /// </summary>
        private static bool _enabled = AnalyticsCredentials.IsActive;
        private static readonly Lazy<string> Version = new Lazy<string>(() => Assembly.GetExecutingAssembly().GetName().Version.ToString());

        private static readonly Lazy<SystemStatistics> Stats = new Lazy<SystemStatistics>(() => new SystemStatistics());

        /// <summary>
        /// Classifying the environment can run a WMI query, so the result is computed once and
        /// reused for the rest of the process.
        /// </summary>
        private static readonly Lazy<string> CachedEnvironment = new Lazy<string>(() => ComputeEnvironment());

        /// <summary>
        /// Holds send tasks still in flight; each continuation removes one item from the bag when a
        /// send finishes.
        /// </summary>
        private static readonly ConcurrentBag<Task> TrackingTasks = new ConcurrentBag<Task>();
        /// <summary>
        /// Names whose insertion is tracked, matched with case-insensitive current-culture
        /// comparison.
        /// </summary>
        static List<string> libraryListInserted = new List<string> {"ggquickeda","NONMEM Shell",
            "PSN Shell",
            "R Shell",
            "SAS Shell",
            "SigmaPlot Shell"};

        /// <summary>
        /// Set during static initialization, so the authentication service is queried then; Track
        /// does not read this field and calls getUserUUID for each event.
        /// </summary>
        public static string userUuid = getUserUUID();

        /// <summary>
        /// Items not in the list are ignored. A match keeps the caller's casing, e.g. "r shell"
        /// emits "r shell Inserted".
        /// </summary>
        public static void TrackLibraryitem(string libraryListItem)
        {
            if (libraryListInserted.Contains(libraryListItem, StringComparer.CurrentCultureIgnoreCase))
            {
                Track((libraryListItem + " Inserted"));
                return;
            }
        }
        public static void Track(string eventName)
        {
            Track(eventName, new Dictionary<string, object>());
        }

        /// <summary>
        /// Changes the caller's dictionary. The added keys must not already be present, or
        /// Dictionary.Add throws ArgumentException, so the same dictionary cannot be passed twice.
        /// Only "product version" may be supplied in advance to replace the assembly version.
        /// </summary>
        public static void Track(string eventName, Dictionary<string,object> props)
        {
            // When disabled, nothing is logged, added or sent.
            if (!_enabled)
            {
                return;
            }
            LoggingServiceProxy.Info("Analytics track event started: " + eventName + ".");



            props.Add("organization", getSsoAuthority());
            props.Add("product", Stats.Value.Product);
            props.Add("phoenixEnvironment", getEnvironment());

            if (!props.ContainsKey("product version")){
                props.Add("product version", Version.Value);
            }
            props.Add("machine name", Environment.MachineName);
            props.Add("mac addresses", getMacAddresses());
            props.Add("User Id", getUserUUID());
            // DateTime.ToString uses the current culture's format, so the timestamp text varies
            // between machines.
            props.Add("Client Event Time", DateTime.UtcNow.ToString());

            // Fire-and-forget: Track returns before the post finishes, and failures appear only
            // through PostAsync's logging and queueing.
            Task task = new AnalyticsSender().PostAsync(api, createDictionary(eventName, props))
                .ContinueWith(t => TrackingTasks.TryTake(out t));
            
            TrackingTasks.Add(task);
        }

        /// <summary>
        /// Builds the envelope {eventType: "track", eventName, props} that PostAsync serializes.
        /// </summary>
        private static Dictionary<string, object> createDictionary(string eventName, Dictionary<string, object> props)
        {
            return new Dictionary<string, object>{
                        { "eventType", "track" },
                        { "eventName", eventName },
                        { "props", props }
                };
        }

        /// <summary>
        /// Returns an empty string while the authentication service is unavailable, so events are
        /// still sent with a blank user id.
        /// </summary>
        private static string getUserUUID()
        {
            if (ServiceManager.AuthenticationService.IsAvailable)
            {
                return ServiceManager.AuthenticationService.GetQuavevelAdminStatus().CurrentUserUUID;
            }
            return String.Empty;

        }

        private static string getSsoAuthority()
        {
            if (ServiceManager.AuthenticationService.IsAvailable)
            {
                return ServiceManager.AuthenticationService.SsoAuthority;
            }
            return "";
        }

        /// <summary>
        /// Lists every interface, sorted by name so the order is stable, as a comma-separated
        /// string. An interface without a physical address appears as "N/A", e.g. two interfaces
        /// where the first has no address give "N/A," followed by the second's address.
        /// </summary>
        private static string getMacAddresses()
        {
            string macAddresses = string.Empty;
            var nics = NetworkInterface.GetAllNetworkInterfaces().OrderBy(m => m.Name);
            if (nics != null)
            {
                var mac = nics.Select(m => string.IsNullOrWhiteSpace(m.GetPhysicalAddress().ToString()) ? "N/A" : m.GetPhysicalAddress().ToString());
                macAddresses = String.Join(",", mac);
                
            }
            return macAddresses;
        }

        private static string getEnvironment()
        {
            return CachedEnvironment.Value;
        }


        /// <summary>
        /// The order matters: a set image version takes precedence over the VM check, so a hosted
        /// virtual machine is reported as "Hosted Deployment-" followed by the variable's value.
        /// </summary>
        private static string ComputeEnvironment()
        {
            // Check for image version (cloud deployment)
            var imageVersion = GetPhoenixHostedImageVersion();
            if (!string.IsNullOrEmpty(imageVersion))
            {
                return $"Hosted Deployment-{imageVersion}";
            }

            // Check for virtual machine
            if (IsVirtual())
            {
                return $"Virtual Deployment";
            }

            // Default: desktop
            return $"Desktop Deployment";
        }

        private static string GetPhoenixHostedImageVersion()
        {
            // Reads only the user-scoped variable, not the process or machine scope; null or empty
            // means the deployment is not hosted.
            var version = Environment.GetEnvironmentVariable("PHOENIX_HOSTED_IMAGE_VERSION", EnvironmentVariableTarget.User);

            return version;
        }

        /// <summary>
        /// Lowercases the WMI Win32_ComputerSystem manufacturer and model and compares them with
        /// fixed hypervisor markers. A ManagementException is logged and counts as not virtual.
        /// </summary>
        private static bool IsVirtual()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("Select Manufacturer, Model from Win32_ComputerSystem"))
                using (var collection = searcher.Get())
                {
                    foreach (var obj in collection)
                    {
                        var manufacturer = (obj["Manufacturer"]?.ToString() ?? string.Empty).ToLower();
                        var model = (obj["Model"]?.ToString() ?? string.Empty).ToLower();

                        if ((manufacturer == "microsoft corporation" && model.Contains("virtual")) ||
                            manufacturer.Contains("vmware") ||
                            manufacturer.Contains("xen") ||
                            model == "virtualbox")
                        {
                            return true;
                        }
                    }
                }
            }
            catch (ManagementException ex)
            {
                LoggingServiceProxy.Error("WMI query failed in IsVirtual(): " + ex.Message);
            }

            return false;
        }
        /// <summary>
        /// Returns "." unless the method name already starts with a dot, as ".ctor" does, so
        /// joining type and method names yields exactly one dot; null gives an empty string.
        /// </summary>
        private static string GetClassMethodSeparator(MethodBase method)
        {
            if (method == null)
            {
                return string.Empty;
            }

            return (!method.Name.StartsWith(".")) ? "." : string.Empty;
        }
    }
    /// <summary>
    /// Each call opens and closes the queue file, so no handle stays open between events.
    /// </summary>
    internal class FileWriter
    {
        private static string fileName = "queue.json";
        /// <summary>
        /// Folder under the user's roaming application data; queueWriter creates it on demand.
        /// </summary>
        private static string appDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Examplevendor", "Phoenix", "Queue");
        /// <summary>
        /// 10 MiB, i.e. 10 × 1024 × 1024 bytes.
        /// </summary>
        private const long MaxFileSizeBytes = 10485760L;
        public void queueWriter(string json)
        {
            Directory.CreateDirectory(appDirectory);

            string filePath = Path.Combine(appDirectory, fileName);

            // A new file starts with a single line break, so the first appended entry begins on
            // its own line.
            if (!File.Exists(filePath))
            {
                using (TextWriter tw = File.CreateText(filePath))
                {
                    tw.WriteLine("");
                }
            }

            var fileInfo = new FileInfo(filePath);
            // Once the file reaches the cap, new payloads are dropped without logging, and every
            // later event is dropped until the file shrinks.
            if (fileInfo.Exists && fileInfo.Length >= MaxFileSizeBytes)
            {
                return;
            }

            using (var writer = new JsonFileAppender(filePath))
            {
                writer.Append(json);
            }
        }

        public static class JsonFileUtils
        {
            /// <summary>
            /// StreamWriter(path) creates the file or truncates an existing one, so this replaces
            /// the whole content.
            /// </summary>
            public static void WriteFile(string filePath, string data)
            {
                using (StreamWriter fileWriter = new StreamWriter(filePath))
                {
                    fileWriter.Write(data);
                }
            }
        }
    }
    /// <summary>
    /// Opens the file positioned at its end. Append writes indented text and Dispose adds a
    /// newline, so each using block produces one entry followed by a line break.
    /// </summary>
    public class JsonFileAppender : IDisposable
    {
        private readonly FileStream fs;

        public JsonFileAppender(string filename)
        {
            try
            {
                // File.OpenWrite opens without sharing, so a second simultaneous open of the same
                // file throws IOException, which is passed on to the caller.
                fs = File.OpenWrite(filename);
                // OpenWrite does not truncate, so the position is moved to the end to append
                // rather than overwrite from the start.
                fs.Position = fs.Length;
            }
            catch (IOException)
            {
                throw;
            }
        }

        public void Append(string content)
        {
            // Prefixes every line with two spaces, e.g. "a\nb" becomes "  a\n  b". JSON from
            // SerializeObject's default formatting is a single line.
            content = string.Join("\n", content.Split('\n').Select(line => "  " + line));
            byte[] encodedBytes = Encoding.UTF8.GetBytes(content);

            // The lock serializes Append calls on this instance only; it does not coordinate
            // separate instances.
            lock (fs)
            {
                fs.Write(encodedBytes, 0, encodedBytes.Length);
            }
        }

        public void Dispose()
        {
            // Written before the stream is closed, so each disposal ends the entry with the
            // platform newline.
            byte[] encodedBytes = Encoding.ASCII.GetBytes(Environment.NewLine);
            fs.Write(encodedBytes, 0, encodedBytes.Length);
            fs.Dispose();
        }
    }
}
