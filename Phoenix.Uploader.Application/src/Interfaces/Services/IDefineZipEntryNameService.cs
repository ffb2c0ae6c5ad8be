/*
 * Computes a zip entry name, either from a log file or from an existing zipped log entry.
 */
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;
public interface IDefineZipEntryNameService
{
    string Execute(ILogFile logFile);
    string Execute(ZippedLogEntry entry);
}
