using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Phoenix.Uploader.Application.Interfaces.Services;
using Phoenix.Uploader.Domain.Entities;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class FolderZippingService : IFolderZippingService
    {
        /// <summary>
        /// The zips written by this instance.
        /// </summary>
        public List<ZippedLogEntry> ZippedLogEntries { get; } = new List<ZippedLogEntry>();

        /// <summary>
        /// Writes the folder's top-level files into a flat zip, replacing a zip of that name.
        /// </summary>
        public void Compress(string originFolderPath, string destinyZipFilePath)
        {
            using (var zipStream = new ZipOutputStream(File.Create(destinyZipFilePath)))
            {
                foreach (string filePath in Directory.GetFiles(originFolderPath))
                {
                    zipStream.PutNextEntry(new ZipEntry(Path.GetFileName(filePath)) { DateTime = File.GetLastWriteTime(filePath) });
                    using (var fileStream = File.OpenRead(filePath))
                        fileStream.CopyTo(zipStream);
                }
            }

            ZippedLogEntries.Add(new ZippedLogEntry(destinyZipFilePath));
        }

        /// <summary>
        /// Takes work folders: each zip pending in a folder's sendbox is unpacked back into the
        /// folder, and then deleted, so its logs are grouped and checked again.
        /// </summary>
        public void Decompress(List<string> pathToZipFiles)
        {
            foreach (string workDirectoryPath in pathToZipFiles)
            {
                foreach (string zipFilePath in Directory.GetFiles(workDirectoryPath + @"\sendbox", "*.zip", SearchOption.TopDirectoryOnly))
                {
                    // The zips are written without a password.
                    ZipFolderDeCompressor.Decompress(zipFilePath, workDirectoryPath, null);
                    File.Delete(zipFilePath);
                }
            }
        }

        // No caller compresses by entry list or by zip path list.
        public void Compress(List<ZippedLogEntry> entries) => throw new NotSupportedException();

        public void Compress(List<string> pathToZipFiles) => throw new NotSupportedException();
    }
}
