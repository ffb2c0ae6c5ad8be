/*
 * Zips the contents of a folder into a new temporary file and returns either that file's path or a
 * stream opened on it.
 */
using System;
using System.IO;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Utils;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Galrilin.Phoenix.Core.Package
{
    public class PackageFactory : IPackageFactory
    {
        readonly string XceedZipLicenseKey = "<XCEED_ZIP_LICENSE_KEY>";

        /// <summary>
        /// Opens the finished zip with FileMode.Open; the caller owns the returned stream and must
        /// dispose it to release the file.
        /// </summary>
        public Stream CreateStream(string pathToFiles)
        {
            return new FileStream(CreateFile(pathToFiles), FileMode.Open);
        }

        public string CreateFile(string pathToFiles)
        {
            return CreateZip(pathToFiles);
        }

        string CreateZip(string pathToFiles)
        {

            Licenser.LicenseKey = XceedZipLicenseKey;

            string tempFileName = IOUtils.CreateTempFile("zip");

            try
            {
                var zip = new DiskFile(tempFileName);

                var archive = new ZipArchive(zip);

                var zipSourceFolder = new DiskFolder(pathToFiles);

                // The batch update groups the copy, so the archive is written when the using block
                // ends rather than once per file.
                using (new AutoBatchUpdate(zip))
                {
                    zipSourceFolder.CopyFilesTo(archive, true, true);
                }


            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so callers never receive an incomplete or
                // empty zip.
                LoggingServiceProxy.Fatal("Could not create zip file.", ex);
                throw;
            }

            // The path is returned only after the batch has completed.
            return tempFileName;
        }

        Stream GetFileStream(string filename)
        {
            return new FileStream(filename, FileMode.Open);
        }


    }
}
