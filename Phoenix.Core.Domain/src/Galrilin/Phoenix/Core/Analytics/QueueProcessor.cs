/*
 * Sends queued analytics events one at a time, last line first. The queue file holds one JSON
 * event per line. Process posts the last line, and deleteLastLine trims it off once the server
 * accepts it or rejects it as a bad request. A true result means a line was consumed and the
 * caller can call again. False means nothing was removed: the file was empty, no bearer token was
 * available, the server failed, or the connection threw.
 */
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Galrilin.Phoenix.Core.Analytics
{
    class QueueProcessor
    {

        public async Task<bool> Process(string token, string url, string api, string queueName)
        {
            var mediaType = new MediaTypeWithQualityHeaderValue("application/json");
            var lastevent = "";
            // ReadLines is enumerated twice, once for Any and once for Last; an empty file returns
            // false before any HTTP work starts.
            if (File.ReadLines(queueName).Any())
            {
                lastevent = File.ReadLines(queueName).Last();
            } else
            {
                return false;
            }
            
            using (var client = new HttpClient())
            {
              try
                {
                    // The service's bearer token is only checked for presence; the header below
                    // carries the token argument instead.
                    if (ServiceManager.IsAuthenticationServiceAvailable && !string.IsNullOrEmpty(ServiceManager.AuthenticationService.GetBearerToken()))
                    {
                        client.BaseAddress = new Uri(url);
                        client.DefaultRequestHeaders.Accept.Add(mediaType);
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        var httpcontent = new StringContent(lastevent, Encoding.UTF8, "application/json");
                     
                        var response = await client.PostAsync(api, httpcontent);
                        if (response.IsSuccessStatusCode)
                        {
                            deleteLastLine(queueName);
                            return true;
                        }
                        else
                        {
                            // A 400 response drops the event so one malformed line cannot block
                            // the queue; any other failure code keeps it for a later run.
                            if(response.StatusCode == HttpStatusCode.BadRequest)
                            {
                                //throw out event here...retries won't succeed.
                                LoggingServiceProxy.Error("PostAsync unsuccessful; bad request, dropping tracking event.", null);
                                deleteLastLine(queueName);
                                return true;
                            }
                            return false;
                        }                    
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (HttpRequestException hre)
                {
                    LoggingServiceProxy.Error("An exception occurred trying to connect to the analytics server", hre);
                    return false;
                }
            }
            
        }

        /// <summary>
        /// Rewrites the file without its last line; on an empty file Take(-1) yields nothing, so
        /// the file stays empty.
        /// </summary>
        public static void deleteLastLine(string queueName)
        {            
            string[] lines = File.ReadAllLines(queueName);
            File.WriteAllLines(queueName, lines.Take(lines.Length - 1));            
        }
    }
}
