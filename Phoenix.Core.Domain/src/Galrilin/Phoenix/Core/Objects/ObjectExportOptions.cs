namespace Galrilin.Phoenix.Core.Objects
{
    using System.IO;

    /// <summary>
    /// Options available for export import
    /// </summary>
    public class ObjectExportOptions
    {
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public IObject ObjectToExport { get; set; }

        /// <summary>
        /// The stream that is being exported to (not for streaming export yet)
        /// </summary>
        public Stream OutputStream { get; set; }

        /// <summary>
        /// Whether or not to include parent objects when exporting.
        /// </summary>
        public bool IncludeParents { get; set; }

        /// <summary>
        /// Whether or not to include the support objects when performing the export.
        /// </summary>
        public bool IncludeSupportObjects { get; set; }

        /// <summary>
        /// Whether or not to re-key the Object when we export the object.
        /// </summary>
        public bool RekeyObject { get; set; }


        /// <summary>
        /// Should we compress the results in the exported file?
        /// </summary>
        public bool UseCompression { get; set; }
        
        /// <summary>
        /// Constructor for the export options.  Defaults on export of parents and
        /// support objects to true and re-keying the object to false.
        /// </summary>
        public ObjectExportOptions()
        {
            // Parents and support objects are included by default and re-keying is off.
            // UseCompression stays false and OutputStream stays null unless set.
            IncludeParents = true;
            IncludeSupportObjects = true;
            RekeyObject = false;
        }
    }
}
