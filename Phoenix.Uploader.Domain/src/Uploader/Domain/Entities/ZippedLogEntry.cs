/*
 * Holds a zip archive path together with the log files inside it; neither constructor sets Name.
 */
using Phoenix.Uploader.Domain.Interfaces;
using System.Collections.Generic;

namespace Phoenix.Uploader.Domain.Entities
{
    public sealed class ZippedLogEntry : ILogFile
    {
        public List<ILogFile> LogFilesList { get; set; }
        public ZippedLogEntry(string path, List<ILogFile> logFilesList)
        {
            Path = path;
            LogFilesList = logFilesList;
        }

        /// <summary>
        /// Starts with an empty list so that entries can be added without a null check.
        /// </summary>
        public ZippedLogEntry(string path) : this(path, new List<ILogFile>()) { }
    }
}
