/*
 * Reads log data into a log file, either a byte count from an offset or all of it, and returns an
 * int.
 */
using Phoenix.Uploader.Domain.Interfaces;

namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface ISetLogDataService
{
    int ReadBytes(ILogFile logFile, int offset, int bytes);
    int ReadAll(ILogFile logFile);
}
