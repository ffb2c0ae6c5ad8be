/*
 * Decompresses a .bz2 file to a .log file beside it and returns the output path, e.g. C:\w\a.bz2
 * gives C:\w\a.log.
 */
using Phoenix.Uploader.Application.Interfaces.Services;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;

namespace Phoenix.Uploader.Infra.Data.Services
{
    public sealed class BzipDecompressService : IBzipDecompressService
    {
        public string Execute(string pathToFile)
        {            
            string outputFile = string.Empty;

            try
            {
                outputFile = Path.GetFullPath(pathToFile).Replace(Path.GetExtension(pathToFile), ".log");

                if (!Directory.Exists(Path.GetDirectoryName(outputFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(outputFile));

                // With the owner flag set, the decompressor closes both streams.
                BZip2.Decompress(File.OpenRead(pathToFile), File.Create(outputFile), true);

            }
            catch (Exception e)
            {
                // Errors are only printed, and the computed path is still returned.
                Console.WriteLine(e.Message);
            }
            
            return outputFile;
        }
    }
}
