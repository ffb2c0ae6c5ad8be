using System.IO;
using System.Threading;

namespace Phoenix.Core
{
    /// <summary>
    /// A file store: local folders or a package.
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Opens a file for reading; fileSize takes the size of the file where it is known.
        /// </summary>
        Stream OpenRead(string path, CancellationToken? cancellationToken, ref long fileSize);

        string Combine(params string[] pathParts);

        bool Exists(string path);

        IRunningProcess Execute(string executable, ProcessFlags processFlags, string[] arguments);
    }
}
