/*
 * Manages the log work area under CommonApplicationData\Phoenix\Logs. It finds the work
 * directories, decompresses archives in them, gathers the .bz2 files as DEA log files and groups
 * them per directory by target zip name into ZippedLogEntry objects. Compress copies an entry's
 * files into sendbox\temp, zips them to sendbox\<name>, deletes the originals and the temp folder,
 * and sets the origin equipment serial number on the new entry. Other methods move zipped entries
 * to the sent folder and empty each sent folder. Paths are joined with backslashes, so the layout
 * relies on Windows separators.
 */
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Domain.Entities;
using Phoenix.Uploader.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Phoenix.Uploader.Application.UseCases
{
    public class WorkDirectorySetupUseCase : IWorkDirectorySetupUseCase
    {
        IWorkDirectoriesService _pathService;
        IFolderZippingService _folderZippingService;
        IDefineZipEntryNameService _defineZipEntryName;
        IDefineOriginEquipmentSerialNumberService _defineOriginEquipmentSerialNumber;

        public WorkDirectorySetupUseCase(IWorkDirectoriesService pathService,
            IFolderZippingService folderZippingService,
            IDefineZipEntryNameService defineZipEntryName,
            IDefineOriginEquipmentSerialNumberService defineOriginEquipmentSerialNumber)
        {
            _pathService = pathService;
            _folderZippingService = folderZippingService;
            _defineZipEntryName = defineZipEntryName;
            _defineOriginEquipmentSerialNumber = defineOriginEquipmentSerialNumber;
        }

        /// <summary>
        /// Recomputed on every read from the machine-wide application data folder.
        /// </summary>
        string RootWorkPath
        {
            get
            {
                string _commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string _phoenixAppDataRelativePath = @"Phoenix\Logs";
                return Path.Combine(_commonApplicationData, _phoenixAppDataRelativePath);
            }
        }

        /// <summary>
        /// Every read has side effects: it runs GetAll on the root, decompresses the work
        /// directories and rescans for files, returning a new list each time.
        /// </summary>
        public List<ZippedLogEntry> ZipEntries
        {
            get
            {                
                _pathService.GetAll(RootWorkPath);
                _folderZippingService.Decompress(_pathService.GetWorkDirectoriesPath(RootWorkPath));

                return ClassificateLogEntriesToZip(GetLogFiles());
            }
        }       
        public void CompressAllEntries()
        {
            // ZipEntries is read twice here, so the scan and decompression run twice and the
            // ForEach acts on the second result.
            if (ZipEntries.Count > 0)
            {
                ZipEntries.ForEach(x =>
                {
                    if (x.LogFilesList != null && x.LogFilesList.Count > 0)
                    {                       
                        // All files of an entry share one directory because grouping keys on it,
                        // so the first file locates sendbox; D:\w\a.bz2 gives D:\w\sendbox\ and
                        // D:\w\sendbox\temp\.
                        string zipFolderPath = Path.GetDirectoryName(x.LogFilesList.First().Path) + @"\sendbox\";
                        string tempDirectoryFolder = zipFolderPath + @"temp\";
                        
                        x.LogFilesList.ForEach(logFile =>
                        {
                            string destPath = tempDirectoryFolder + logFile.Name;
                            // Moves the originals, unlike Compress, which copies them and deletes
                            // them afterwards.
                            _pathService.MoveFile(logFile.Path, destPath);
                        });
                        zipFolderPath += _defineZipEntryName.Execute(x);
                        _folderZippingService.Compress(tempDirectoryFolder, zipFolderPath);
                        _pathService.DeleteFolder(tempDirectoryFolder);
                    }
                });
            }
        }

        public void DeleteSentEntries()
        {            
            // Empties the sent subfolder of each work directory found under the root.
            _pathService.GetWorkDirectoriesPath(RootWorkPath).ForEach(workDirectoryPath =>
            {
                string sentFolder = workDirectoryPath + @"\sent";
                _pathService.DeleteFilesInFolder(sentFolder);
            });
        }

        /// <summary>
        /// Requires a non-empty LogFilesList, since First() throws on an empty list.
        /// </summary>
        public  ZippedLogEntry Compress(ZippedLogEntry entry)
        {
            var logFilesList = entry.LogFilesList;
            string zipFolderPath = Path.GetDirectoryName(logFilesList.First().Path);
            zipFolderPath += @"\sendbox\";
            string tempDirectoryFolder = zipFolderPath + @"temp\";
            logFilesList.ForEach(x =>
                {                
                    string destPath = tempDirectoryFolder + x.Name;
                    // Copying first and deleting the originals only after the zip is written means
                    // a failure in Compress leaves the source files in place.
                    _pathService.CopyFile(x.Path, destPath);
                });            
            zipFolderPath += _defineZipEntryName.Execute(entry);
            _folderZippingService.Compress(tempDirectoryFolder, zipFolderPath);

            entry.LogFilesList.ForEach(f => _pathService.DeleteFile(f.Path));
            _pathService.DeleteFolder(tempDirectoryFolder);
            // The new entry points at the zip path but keeps the original file list, whose paths
            // were just deleted.
            ZippedLogEntry compressedEntry = new ZippedLogEntry(zipFolderPath, entry.LogFilesList);
            // The serial number is set on the returned entry, not on the one passed in.
            _defineOriginEquipmentSerialNumber.Execute(compressedEntry);
            return compressedEntry;
        }

        public void MoveFileToSentFolder(ZippedLogEntry entry)
        {
            _pathService.MoveZipFileToSentFolder(entry);
        }

        public List<ILogFile> GetLogFiles()
        {
            List<ILogFile> response = new List<ILogFile>();
            foreach (var path in _pathService.GetWorkDirectoriesPath(RootWorkPath))
            {
                // Only .bz2 files directly in each work directory are picked up, and each one is
                // wrapped as a DEALogFile whatever equipment produced it.
                string[] tempResponse = Directory.GetFiles(path, @"*.bz2");
                foreach (var item in tempResponse)
                {
                    response.Add(new DEALogFile(Path.GetFileName(item), item));
                }
            }
            return response;
        }

        public List<ZippedLogEntry> ClassificateLogEntriesToZip(List<ILogFile> logFilesList)
        {
            List<ZippedLogEntry> response = new List<ZippedLogEntry>();
            logFilesList.ForEach(logFile =>
            {
                // The grouping key is the file's directory plus the zip entry name the service
                // gives that file; two files in D:\w that map to the same name end up in one entry
                // under D:\w.
                string zipEntryPath = Path.Combine(Path.GetDirectoryName(logFile.Path), _defineZipEntryName.Execute(logFile));
                var existingEntry = response.Find(x => x.Path == zipEntryPath);
                if (existingEntry != null)
                {                    
                    existingEntry.LogFilesList.Add(logFile);
                }
                else
                {                    
                    response.Add(new ZippedLogEntry(zipEntryPath, new List<ILogFile> { logFile }));
                }
            });
            return response;
        }
    }
}
