// Stand-in for Aspose.Zip's Archive (a paid library, not served): opens a zip from a stream and
// extracts it through SharpZipLib; only the members the uploader calls.
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;

namespace Aspose.Zip
{
    public class Archive : IDisposable
    {
        private readonly Stream source;
        private readonly ArchiveLoadOptions options;

        public Archive(Stream sourceStream, ArchiveLoadOptions loadOptions)
        {
            source = sourceStream;
            options = loadOptions ?? new ArchiveLoadOptions();
        }

        /// <summary>Extracts every entry under the directory, replacing files already there.</summary>
        public void ExtractToDirectory(string destinationDirectory)
        {
            new FastZip { Password = options.DecryptionPassword }
                .ExtractZip(source, destinationDirectory, FastZip.Overwrite.Always, null, null, null, true, false);
        }

        /// <summary>Closes the source stream.</summary>
        public void Dispose() => source.Dispose();
    }
}
