/*
 * Reads a log file from disk into the log file's data buffer and returns how many bytes were read.
 */
using System;
using System.IO;
using Phoenix.Uploader.Domain.Interfaces;
using Phoenix.Uploader.Application.Interfaces.Services;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class SetLogDataService : ISetLogDataService
    {
        public int ReadBytes(ILogFile logFile, int offset, int bytes)
        {
            using (FileStream fileStream = File.OpenRead(logFile.Path))
            {
                // The buffer spans the whole file; offset is where in the buffer the data lands,
                // and reading starts at the beginning of the file.
                byte[] fileData = new byte[fileStream.Length];
                int bytesRead = fileStream.Read(fileData, offset, bytes);
                logFile.SetEquipmentLogFileData(fileData);

                return bytesRead;
            }
        }

        public int ReadAll(ILogFile logFile)
        {
            int bytesRead = 0;

            try
            {
                using (var stream = File.OpenRead(logFile.Path))
                {
                    // Files over 10485760 bytes (10 MiB) are skipped: no data is set and 0 is
                    // returned.
                    if (stream.Length <= 10485760L)
                    {
                        var fileData = new byte[stream.Length];
                        bytesRead = stream.Read(fileData, 0, fileData.Length);
                        logFile.SetEquipmentLogFileData(fileData);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // On failure the data is cleared to null.
                logFile.SetEquipmentLogFileData(null);
            }

            return bytesRead;
        }
    }
}
