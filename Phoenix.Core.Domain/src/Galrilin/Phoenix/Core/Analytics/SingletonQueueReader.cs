/*
 * Drains the analytics queue file through one shared reader. processQueue looks for queue.json in
 * the Queue folder under application data, then keeps creating a QueueProcessor and calling
 * Process until it returns false or throws. inUse is set for the length of a run and cleared in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Galrilin.Phoenix.Core.Analytics
{
    public sealed class SingletonQueueReader
    {
        private static readonly SingletonQueueReader instance = new SingletonQueueReader();        
        static string fileName = "queue.json";
        private static string _appDirectory =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Quavevel",
                "Phoenix",
                "Queue"                
            );
        public bool inUse = false;

        /// <summary>
        /// The empty static constructor stops the type being marked beforefieldinit, so the
        /// instance is built when the type is first used.
        /// </summary>
        static SingletonQueueReader() { }
        private SingletonQueueReader() { }

        public static SingletonQueueReader Instance
        {
            get
            {
                return instance;
            }
        }

        public async void processQueue(string url, string api, string token)
        {            
            inUse = true;
            try
            {
                Directory.CreateDirectory(_appDirectory);
                var filePath = Path.Combine(_appDirectory, fileName);            
                if (!File.Exists(filePath)){
                    inUse = false;
                    return; }

                bool success = true;

                while (success)
                {                
                    QueueProcessor queueProcessor = new QueueProcessor();
                    // The arguments are reordered to match Process's token, url, api, path order.
                    success = await queueProcessor.Process(token, url, api, filePath).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // A failed drain ends this run.
            }
            finally
            {
                inUse = false;
            }
        }
    }
}
