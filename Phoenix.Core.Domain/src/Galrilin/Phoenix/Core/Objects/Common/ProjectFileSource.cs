/*
 * An external file source whose refresh reads nothing and always returns a result built with
 * false.
 */
using System;
using System.Runtime.Serialization;
using System.IO;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    [Serializable]
    [EmbeddedInformation(typeof(ExternalFileSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group")]
    public class ProjectFileSource: ExternalFileSource
    {
        public ProjectFileSource()
        {}

        public ProjectFileSource(Guid ownerObjectId)
            : base(ownerObjectId)
        {
        }

        protected ProjectFileSource(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override SourceRefreshResult PerformRefreshFromSource()
        {
            return new SourceRefreshResult(false);
        }

        public bool IsReadOnly
        {
            // True only when a path is set, the file exists and it carries the read-only
            // attribute, so a missing file counts as writable. The file system is checked on every
            // read.
            get { return !string.IsNullOrEmpty(SourceFilePath) && File.Exists(SourceFilePath) && (File.GetAttributes(SourceFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly; }
        }
    }
}
