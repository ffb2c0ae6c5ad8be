/*
 * File handle contract: a name and path, an asynchronous whole-string write with a success flag
 * and read, a stream opened with a chosen FileAccess, and deletion.
 */
using System.IO;
using System.Threading.Tasks;

namespace Phoenix.Core.Services.Filesystem
{
    public interface IPhxFile
    {
        string Name { get; }

        string FilePath { get; }

        Task<bool> WriteFileAsync(string content);

        Task<string> ReadStringAsync();

        Stream GetFileStream(FileAccess access = FileAccess.Read);

        void Delete();
    }
}
