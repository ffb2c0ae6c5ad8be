/*
 * Declares handling of a default directory, covering checking, creating and hiding it. It also
 * declares scanning pending files, starting an upload program, and processing named files per
 * equipment serial and user directory.
 */
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.Logs.UploadLogUseCase
{
    public interface IUploadLogUseCase
    {
        string GetDefaultDirectory();
        Task ScanPendingFilesAsync();
        Task InvokeUploadProgramAsync();
        bool ExistsDefaultDirectory();
        void CheckAndTurnHiddenDefaultDirectory();
        void CreateHiddenDefaultDirectory();
        /// <summary>
        /// Returns a string synchronously and, unlike ProcessFileToUpload, also takes a long
        /// timestamp.
        /// </summary>
        string ExecuteAsync(string fileName, string equipmentSerial, string userDirectory, long timestampToFiles);
        void ProcessFileToUpload(string fileName, string equipmentSerial, string userDirectory);
    }
}
