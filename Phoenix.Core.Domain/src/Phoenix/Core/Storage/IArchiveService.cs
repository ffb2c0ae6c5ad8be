/*
 * Extracts an archive stream asynchronously into a target path.
 */
using System.IO;
using System.Threading.Tasks;

namespace Phoenix.Core.Storage
{
  public interface IArchiveService
  {
    Task ExtractAsync(Stream stream, string pathToExtractTo);
  }
}
