// Stand-in for Aspose.Zip's ArchiveLoadOptions (a paid library, not served): only the member the
// uploader sets.
namespace Aspose.Zip
{
    public class ArchiveLoadOptions
    {
        /// <summary>Password for encrypted entries; null for none.</summary>
        public string DecryptionPassword { get; set; }
    }
}
