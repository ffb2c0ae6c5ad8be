/*
 * Stages equipment log files that land in a hidden working directory for upload. ExecuteAsync
 * renames a file by appending "-" and the equipment serial. A foreground thread then writes a
 * BZip2 copy, tagged with a timestamp, into a per-serial subfolder and moves the renamed original
 * into the user's directory. ScanPendingFilesAsync starts an external uploader with a code built
 * from stored credentials, then moves every top-level file without the compressed suffix to the
 * user's directory. The timestamp is shared state: ExecuteAsync stores it in a field that the
 * worker thread reads when it names the archive.
 */
using Phoenix.Application.Interfaces.Services.ApiStorageCredentialsService;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.Services.TwoFactorAuthenticationService;
using Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase;
using Phoenix.Core.Domain.Entities.AppConfig;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Validation;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;

namespace Phoenix.Application.UseCases.Logs.UploadLogUseCase
{
    public sealed class UploadLogUseCase
        : IUploadLogUseCase
    {
        /// <summary>
        /// Set by each ExecuteAsync call and read by CompressFileBZip2To on the worker thread to
        /// suffix the archive name; it starts at 0.
        /// </summary>
        private long TimestampFiles = 0;
        private const char CHAR_SEPARATOR = '-';
        /// <summary>
        /// Bundles the three values a worker thread needs so they travel together into
        /// ProcessFileToUploadAsync.
        /// </summary>
        private struct StructFileUploadToProcess
        {
            public string UserDirectory { get; set; }
            public string EquipmentSerial { get; set; }
            public string FilePathWithEquipmentSerial { get; set; }

            public StructFileUploadToProcess(
                        string _filePathWithEquipmentSerial,
                        string _serialNumber,
                        string _userDirectory
            )
            {
                UserDirectory = _userDirectory;
                EquipmentSerial = _serialNumber;
                FilePathWithEquipmentSerial = _filePathWithEquipmentSerial;
            }
        }
        private readonly IAppSettingsStorageService AppStorageService;
        private readonly IApiStorageCredentialsService ApiStorageCredentialsService;
        private readonly ITwoFactorAuthenticationService TwoFactorAuthenticationService;
        /// <summary>
        /// Assigned once in the constructor from ApplicationConfig, and every path this class
        /// builds is rooted here.
        /// </summary>
        public readonly string StandardDirectoryPhoenix = string.Empty;
        /// <summary>
        /// Creating the directory here lets later methods assume it exists, unless it is deleted at
        /// runtime, a case ExecuteAsync checks and ScanPendingFilesAsync repairs.
        /// </summary>
        public UploadLogUseCase(
                    IAppSettingsStorageService appStorageService,
                    IApiStorageCredentialsService apiStorageCredentialsService,
                    ITwoFactorAuthenticationService twoFactorAuthenticationService
        )
        {
            AppStorageService = appStorageService;
            ApiStorageCredentialsService = apiStorageCredentialsService;
            TwoFactorAuthenticationService = twoFactorAuthenticationService;

            StandardDirectoryPhoenix = GetDefaultDirectory();
            if (!ExistsDefaultDirectory())
                CreateHiddenDefaultDirectory();
        }
        public string GetDefaultDirectory()
            => ApplicationConfig.StandardDirectoryPhoenixUpload;
        public bool ExistsDefaultDirectory()
            => Directory.Exists(StandardDirectoryPhoenix);
        /// <summary>
        /// Directory.CreateDirectory does not fail when the folder already exists, so a repeated
        /// call still goes on to apply the hidden flag.
        /// </summary>
        public void CreateHiddenDefaultDirectory()
        {
            _ = Directory.CreateDirectory(StandardDirectoryPhoenix);
            // The rule is set only on the in-memory security object returned here; nothing in this
            // method writes it back to the directory. Mono has no access control lists and throws.
            try
            {
            Directory.GetAccessControl(StandardDirectoryPhoenix)
                         .SetAccessRule(
                            new FileSystemAccessRule(
                                        Environment.UserName,
                                        FileSystemRights.FullControl,
                                        AccessControlType.Allow
                            )
                  );
            }
            catch (PlatformNotSupportedException) { }
            CheckAndTurnHiddenDefaultDirectory();
        }
        /// <summary>
        /// ORs in the Hidden flag so the directory's other attributes are kept, and a missing
        /// directory is left alone rather than recreated.
        /// </summary>
        public void CheckAndTurnHiddenDefaultDirectory()
        {
            if (!ExistsDefaultDirectory()) return;
            DirectoryInfo phoenixDirInfo = new DirectoryInfo(StandardDirectoryPhoenix);

            if ((phoenixDirInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                phoenixDirInfo.Attributes |= FileAttributes.Hidden;
        }
        /// <summary>
        /// The uploader is started before the scan, and InvokeUploadProgramAsync returns once the
        /// process is launched, not when it exits, so the scan runs while the uploader may still be
        /// working. Remaining files without the compressed suffix are then moved into the user's
        /// directory, replacing same-named files there.
        /// </summary>
        public async Task ScanPendingFilesAsync()
        {
            if (!ExistsDefaultDirectory())
                CreateHiddenDefaultDirectory();

            //invoca o programa de envio de registros
            await InvokeUploadProgramAsync();

            var compressedLogFiles = GetFilesByExcludeExtensionBZIP2();
            if (compressedLogFiles.Length > 0)
            {
                GetUserStandardDirectory(out string userStandardDirectory);
                foreach (var file in compressedLogFiles)
                    MoveFileTo(file, userStandardDirectory);
            }
        }
        /// <summary>
        /// Lists only the top level of the working directory, so archives in the per-serial
        /// subfolders never appear. The full path is lowercased before it is matched against the
        /// configured suffix.
        /// </summary>
        private string[] GetFilesByExcludeExtensionBZIP2()
            => Directory
                    .GetFiles(StandardDirectoryPhoenix, "*.*")
                    .Where(f => !f.ToLower().EndsWith(ApplicationConfig.CompactationFormatToUpload)).ToArray();
        /// <summary>
        /// Uses the directory stored in app settings. If reading it throws or yields null or empty,
        /// it falls back to the configured default and creates that folder when missing. Errors
        /// while creating the fallback folder are not caught here.
        /// </summary>
        private void GetUserStandardDirectory(out string userStandardDirectory)
        {
            try
            {
                userStandardDirectory = AppStorageService.Recovery(
                                               ApplicationConfig.UserKeyDirectoryExtractFiles,
                                               ESectionStorage.E_APP_SETTINGS);

                if (string.IsNullOrEmpty(userStandardDirectory))
                    throw new ArgumentNullException("Standard user directory is null or empty.");
            }
            catch (Exception)
            {
                userStandardDirectory = ApplicationConfig.DefaultUserDirectorySaveExtractFiles;
                if (!Directory.Exists(userStandardDirectory))
                    Directory.CreateDirectory(userStandardDirectory);
            }
        }
        /// <summary>
        /// fileName is a name inside the working directory, and a missing directory or file throws
        /// AppException. Compression and the move run on a separate thread, so the returned path
        /// can name a file that has not arrived yet. Example: fileName "run.log", serial "S7" and
        /// userDirectory "D" give a working file "run-S7.log" and the returned path "D" combined
        /// with "run-S7.log".
        /// </summary>
        public string ExecuteAsync(
                            string fileName,
                            string equipmentSerial,
                            string userDirectory,
                            long timestampToFiles
        )
        {
            TimestampFiles = timestampToFiles;
            if (!Directory.Exists(StandardDirectoryPhoenix))
                throw new AppException("Directory to storage logs do not exists. The user can have delete it.");

            if (!File.Exists(Path.Combine(StandardDirectoryPhoenix, fileName)))
                throw new AppException($"O arquivo \"{fileName}\" não existe mais no local de armazenamento.");

            // If the rename fails, this is an empty string. The later steps then fail inside their
            // own catch blocks, the file stays where it was, and the returned value is
            // userDirectory itself.
            string filePathWithEquipmentSerial = RenameFileAddingEquipmentSerial(fileName, equipmentSerial);

            ProcessFileToUpload(
                        filePathWithEquipmentSerial,
                        equipmentSerial,
                        userDirectory
            );

            return Path.Combine(userDirectory, Path.GetFileName(filePathWithEquipmentSerial));
        }
        public void ProcessFileToUpload(
                        string filePathWithEquipmentSerial,
                        string equipmentSerial,
                        string userDirectory
        )
        {
            try
            {
                // The lambda becomes an async void delegate. ProcessFileToUploadAsync does all its
                // file work before its only await, so that work runs on this new thread, and
                // IsBackground false keeps the process alive until it finishes. The catch below
                // covers only creating and starting the thread, not exceptions inside the worker.
                Thread thread = new Thread(async () =>
                {
                    StructFileUploadToProcess structFile = new StructFileUploadToProcess(
                                filePathWithEquipmentSerial, equipmentSerial, userDirectory
                    );

                    await ProcessFileToUploadAsync(structFile);
                });

                thread.IsBackground = false;
                thread.Start();
            }
            catch (Exception)
            {
                Trace.WriteLine("Erro ao processar arquivo para executar upload.");
            }
        }
        /// <summary>
        /// The per-serial folder must exist before compressing, so a failure there leaves the file
        /// in the working directory. Compression reads the renamed original, so it has to finish
        /// before MoveFileTo takes that file away. A failed compression is only traced, and the
        /// move still happens.
        /// </summary>
        private async Task ProcessFileToUploadAsync(StructFileUploadToProcess structFileUploadToProcess)
        {
            string userDirectory = structFileUploadToProcess.UserDirectory;
            string equipmentSerial = structFileUploadToProcess.EquipmentSerial;
            string filePathWithEquipmentSerial = structFileUploadToProcess.FilePathWithEquipmentSerial;

            if (!CreateFolderBySerialNumber(equipmentSerial, out string equipmentSerialDirectory))
                return;

            if (!CompressFileBZip2To(filePathWithEquipmentSerial, equipmentSerialDirectory))
                Trace.WriteLine("Não foi possível compactar o arquivo desejado utilizando o algoritmo de compactação estabelecido.");

            MoveFileTo(filePathWithEquipmentSerial, userDirectory);
            await Task.Delay(1);
        }
        /// <summary>
        /// Example: "run.log" with serial "S7" becomes "run-S7.log" in the working directory. An
        /// existing file with the new name is deleted first so File.Move does not fail, and any
        /// error returns an empty string instead of throwing.
        /// </summary>
        private string RenameFileAddingEquipmentSerial(
                        string fileName,
                        string equipmentSerial
        )
        {
            string filePath = Path.Combine(StandardDirectoryPhoenix, fileName);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);

            string extension = Path.GetExtension(fileName);
            string newFileName = Path.Combine(
                        StandardDirectoryPhoenix,
                        $"{fileNameWithoutExtension}{CHAR_SEPARATOR}{equipmentSerial}{extension}"
            );
            try
            {
                if (File.Exists(newFileName))
                    File.Delete(newFileName);

                File.Move(filePath, newFileName);
                return newFileName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Builds workingDirectory/PasteToStorageLogsToUpload/serial, and Directory.CreateDirectory
        /// also creates the intermediate folder. Any exception yields false, which stops the caller
        /// from processing the file.
        /// </summary>
        private bool CreateFolderBySerialNumber(
                        string equipmentSerial,
                        out string equipmentSerialDirectory
        )
        {
            equipmentSerialDirectory = string.Empty;
            try
            {
                equipmentSerialDirectory = Path.Combine(
                            StandardDirectoryPhoenix,
                            ApplicationConfig.PasteToStorageLogsToUpload,
                            equipmentSerial
                );
                if (!Directory.Exists(equipmentSerialDirectory))
                    Directory.CreateDirectory(equipmentSerialDirectory);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Example: a source "run-S7.log" with TimestampFiles 12345 is written as "run-S7-12345"
        /// followed by the configured suffix, so the original extension is dropped from the archive
        /// name. Passing true makes SharpZipLib close both streams when done, and 9 selects its
        /// largest block size. File.Create truncates an archive that already has the same name.
        /// </summary>
        private bool CompressFileBZip2To(
                        string originFilePathWithEquipmentSerial,
                        string equipmentSerialDirectory
        )
        {
            try
            {
                string originFileNameWithoutExtension = Path.GetFileNameWithoutExtension(originFilePathWithEquipmentSerial);

                string destinyCompressedFilePath = Path.Combine(
                            equipmentSerialDirectory,
                            originFileNameWithoutExtension +
                            $"{CHAR_SEPARATOR}{TimestampFiles}" +
                            ApplicationConfig.CompactationFormatToUpload
                );

                ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(
                            File.OpenRead(originFilePathWithEquipmentSerial),
                            File.Create(destinyCompressedFilePath),
                            true,
                            9
                );
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Keeps the file name, creates the destination folder if needed and replaces any
        /// same-named file there. Any failure returns false instead of throwing.
        /// </summary>
        private bool MoveFileTo(
                        string originFilePath,
                        string destinyDirectory
        )
        {
            try
            {
                if (!Directory.Exists(destinyDirectory))
                    Directory.CreateDirectory(destinyDirectory);

                string fileName = Path.GetFileName(originFilePath);
                string destinyFilePath = Path.Combine(destinyDirectory, fileName);

                if (File.Exists(destinyFilePath))
                    File.Delete(destinyFilePath);

                File.Move(originFilePath, destinyFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The stored credentials object is serialized to JSON and passed through the two-factor
        /// service, and the resulting code becomes the uploader's only command-line argument.
        /// </summary>
        public async Task InvokeUploadProgramAsync()
        {
            // The uploader is started only once a token is stored.
            if (string.IsNullOrEmpty(ApiStorageCredentialsService.GetConfigRToken()))
                return;

            string serializedCredentials = Newtonsoft.Json.JsonConvert
                                                            .SerializeObject(ApiStorageCredentialsService.ConfigRCoreAppCredentials);

            UploaderInvoke(await TwoFactorAuthenticationService.GenerateCodeAsync(serializedCredentials));
        }
        /// <summary>
        /// Expects the uploader at uploader/Uploader.exe under the application base directory and
        /// returns without doing anything when it is absent.
        /// </summary>
        private void UploaderInvoke(string argument)
        {
            string pathUploader = Path.Combine(AppContext.BaseDirectory, "uploader", "Uploader.exe");
            if (!File.Exists(pathUploader)) return;

            // Create new process start info
            ProcessStartInfo pathInfo = new ProcessStartInfo(pathUploader)
            {
                // Provide argument for the recieving process to read
                Arguments = argument,

                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardInput = false,
                RedirectStandardOutput = false
            };

            using (Process process = Process.Start(pathInfo))
            {
                if (process == null) return;

                // Close releases this side's handle without waiting for or stopping the child, so
                // the uploader keeps running on its own.
                process.Close();
            }
        }
    }
}
