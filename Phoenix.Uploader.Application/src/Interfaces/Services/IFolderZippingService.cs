/*
 * Zips and unzips log data. The Compress overloads take a list of zipped entries, a list of zip
 * paths, or one folder with one destination zip. Decompress takes zip paths, and ZippedLogEntries
 * exposes a list of entries.
 */
using Phoenix.Uploader.Domain.Entities;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IFolderZippingService
{
    void Compress(List<ZippedLogEntry> entries);
    void Compress(List<string> pathToZipFiles);
    void Compress(string originFolderPath, string destinyZipFilePath);
    void Decompress(List<string> pathToZipFiles);
    List<ZippedLogEntry> ZippedLogEntries { get; }
}
