/*
 * Decompresses a bzip file at the given path and returns a string.
 */
namespace Phoenix.Uploader.Application.Interfaces.Services;

public interface IBzipDecompressService
{
    string Execute(string pathToFile);
}
