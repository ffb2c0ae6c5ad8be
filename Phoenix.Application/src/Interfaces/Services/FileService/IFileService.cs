/*
 * Declares reading a whole file into a byte list and asynchronously appending a slice of a buffer
 * to a file.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.FileService
{
    public interface IFileService
    {
        List<byte> GetAllContent(in string filePath);
        Task AppendContentToFile(string filePath, byte[] buffer, int offset, int count);
    }
}
