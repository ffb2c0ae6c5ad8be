/*
 * Filters zipped log entries file by file. Each .bz2 file is decompressed to a separate file and
 * read, and its bytes go to each validator from the factory until one finds a record. Files that
 * no validator accepts are moved into a junkbox folder beside them and dropped from the entry. The
 * decompressed file is deleted either way, and entries collect in ValidEntries once per path.
 */
using Phoenix.Uploader.Application.Interfaces.Factories;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Domain.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Phoenix.Uploader.Application.UseCases
{
    public class ZipEntryValidationUseCase : IZipEntryValidationUseCase
    {
        readonly IBzipDecompressService _bzipDecompress;
        readonly ISetLogDataService _setLogData;
        readonly ILogValidationFactory _logValidation;
        readonly IWorkDirectoriesService _pathService;

        /// <summary>
        /// Accumulates across Execute calls; nothing in this class clears it.
        /// </summary>
        public List<ZippedLogEntry> ValidEntries { get; private set; }

        public ZipEntryValidationUseCase(IBzipDecompressService bzipDecompress, ISetLogDataService setLogData, ILogValidationFactory logValidation, IWorkDirectoriesService pathService)
        {
            _bzipDecompress = bzipDecompress;
            _setLogData = setLogData;
            _logValidation = logValidation;
            _pathService = pathService; 
            ValidEntries = new List<ZippedLogEntry>();
        }

        public void Execute(List<ZippedLogEntry> logEntry)
        {
            logEntry.ForEach(x => Execute(x));
        }

        void Execute(ZippedLogEntry logEntry)
        {
            // Same object as logEntry, so reassigning LogFilesList changes the caller's entry; the
            // foreach keeps enumerating the old list because a new list is assigned rather than
            // the old one edited.
            ZippedLogEntry zipFileEntry = logEntry;
            foreach (ILogFile logFile in logEntry.LogFilesList)
            {
                string unBzippedFilePath = _bzipDecompress.Execute(logFile.Path);
                DEALogFile unBzippedLog = new DEALogFile(Path.GetFileName(unBzippedFilePath), unBzippedFilePath);

                // When ReadAll returns zero or less, validation is skipped and the file stays in
                // the entry.
                if (_setLogData.ReadAll(unBzippedLog) > 0)
                {
                    List<byte> data = unBzippedLog.Data.ToList();
                    List<ILogValidationUseCase> logValidationList = _logValidation.ImplementedEquipments;

                    bool found = false;
                    foreach (ILogValidationUseCase log in logValidationList)
                    {
                        // The first validator that returns true wins, in the factory's order.
                        if (log.WasLogFound(ref data))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // D:\w\a.bz2 is moved to D:\w\junkbox\a.bz2.
                        var junkboxFilePath = Path.Combine(Directory.GetParent(logFile.Path).FullName, "junkbox", Path.GetFileName(logFile.Path));
                        _pathService.MoveFile(logFile.Path, junkboxFilePath, true);

                        // Removes this file from the entry's list by building a new list without
                        // it.
                        zipFileEntry.LogFilesList = logEntry.LogFilesList.Where(x => x != logFile).ToList();
                    }
                }

                _pathService.DeleteFile(unBzippedLog.Path);
                // An entry is added once per path, and because it is the same object, later
                // removals still show in it; an entry whose files were all rejected has an empty,
                // non-null list and is still added.
                var canAddValidEntry = ValidEntries.Find(x => x.Path == zipFileEntry.Path) == null;
                if (zipFileEntry.LogFilesList != null && canAddValidEntry)
                {
                    ValidEntries.Add(zipFileEntry);
                }                
            }                        
        }
    }
}
