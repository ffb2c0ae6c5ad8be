/*
 * Prepares work directories for upload. It compresses entries and deletes sent ones, collects log
 * files and groups them into zip entries, and moves an entry to the sent folder. ZipEntries
 * exposes the current entry list.
 */
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Domain.Interfaces;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.UseCases;

public interface IWorkDirectorySetupUseCase
{
    void CompressAllEntries();
    void DeleteSentEntries();
    ZippedLogEntry Compress(ZippedLogEntry entry);
    List<ILogFile> GetLogFiles();
    List<ZippedLogEntry> ClassificateLogEntriesToZip(List<ILogFile> logFilesList);
    List<ZippedLogEntry> ZipEntries { get; }
    void MoveFileToSentFolder(ZippedLogEntry entry);
}
