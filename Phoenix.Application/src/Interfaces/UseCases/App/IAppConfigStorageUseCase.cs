/*
 * Declares storage of a user extraction directory and of history file paths. The directory is
 * saved and recovered synchronously, while the list of paths is read and saved asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.UseCases.App
{
    public interface IAppConfigStorageUseCase
    {
        bool SaveUserDirectoryExtractFile(string userDirectory);
        string RecoveryDirectoryExtractFile();
        bool HasFilesInHistoryFiles();
        Task<List<string>> GetListHistoryFilesAsync();
        Task<bool> SaveHistoryFilesAsync(List<string> listFilesPath);        
    }
}
