/*
 * Builds the zip archive name for a set of logs from the first log file's name. Both Execute
 * overloads end in the same naming step. The entry overload returns an empty string when the entry
 * is null, has no files, or its first file has a null Path.
 */
using System.IO;
using System.Linq;
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Application.Interfaces.Services;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class DefineZipEntryNameService : IDefineZipEntryNameService
    {
        public string Execute(ZippedLogEntry logEntry)
        {
            if (!ValidateLogEntry(logEntry))
                return string.Empty;

            return DefineZipEntryName(logEntry);
        }

        public string Execute(ILogFile logFile)
        {
            return DefineZipEntryName(logFile);
        }

        private bool ValidateLogEntry(ZippedLogEntry logEntry)
        {
            if (logEntry == null)
                return false;

            if (logEntry.LogFilesList.Count <= 0)
                return false;

            if (logEntry.LogFilesList.First().Path == null)
                return false;

            return true;
        }

        private string DefineZipEntryName(ZippedLogEntry logEntry)
        {
            return DefineZipEntryName(logEntry.LogFilesList.First());
        }

        private string DefineZipEntryName(ILogFile logFile)
        {
            /* Zip Name Pattern */
            /* LogFileName Pattern */
            /* {FileNamePart[1]}-{FileNamePart[2]} */

            string zipName = "logs";

            // Uses Name, not Path. For example, X-B.log gives logs-B.zip, X-B-C.log gives
            // logs-B-C.zip, and a name with no dash or with more than two dashes gives logs.zip.
            string[] nameParts = Path.GetFileNameWithoutExtension(logFile.Name).Split('-');

            if (nameParts.Length == 0)
                return zipName + ".zip";

            if (nameParts.Length == 2)
                zipName += "-" + nameParts[1];

            if (nameParts.Length == 3)
                zipName += "-" + nameParts[1] + "-" + nameParts[2];

            return zipName + ".zip";
        }
    }
}
