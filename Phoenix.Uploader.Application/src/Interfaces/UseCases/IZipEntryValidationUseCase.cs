/*
 * Execute validates a list of zipped log entries, and ValidEntries exposes the entries that pass.
 */
using Phoenix.Uploader.Domain.Entities;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.UseCases;

public interface IZipEntryValidationUseCase
{
    void Execute(List<ZippedLogEntry> logEntry);
    List<ZippedLogEntry> ValidEntries { get; }
}
