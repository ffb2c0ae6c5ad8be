/*
 * Opens the file at sourcePath and extracts the whole archive into destinyPath in one step, using
 * password to decrypt encrypted entries.
 */
using Aspose.Zip;
using System.IO;

namespace Phoenix.Uploader.Infra.Data.Services
{
    internal static class ZipFolderDeCompressor
    {
        public static void Decompress(string sourcePath, string destinyPath, string password)
        {
            var fs = File.Open(sourcePath, FileMode.Open);
            var options = new ArchiveLoadOptions { DecryptionPassword = password };

            using(var archive = new Archive(fs, options))
            {
                archive.ExtractToDirectory(destinyPath);
            }
        }
    }
}
