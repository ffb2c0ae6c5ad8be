namespace Galrilin.Phoenix.Core.Objects
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    using Galrilin.Phoenix.Core.Objects.Common.Binary;
    using Galrilin.Phoenix.Core.Types;

/// <summary>
    /// Content source for binary/raw files used for blolbs.
    /// </summary>
    [Serializable]
    [EmbeddedInformation(typeof(ExternalFileSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group")]
    public class BinaryFileSource : ExternalFileSource
    {
        /// <summary>
        /// Default constructor to allow for serialization and such.
        /// </summary>
        public BinaryFileSource() : base()
        {

        }

        /// <summary>
        /// Constructor that takes an identifier
        /// </summary>
        /// <param name="ownerObjectId">Idn of the object that owns/is the source.</param>
        public BinaryFileSource(Guid ownerObjectId) : base(ownerObjectId)
        {
            
        }

        /// <summary>
        /// Constructor to allow object to be deserialized
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected BinaryFileSource(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
        }

        /// <summary>
        /// Attempts to refresh the binary content from the source path.
        /// </summary>
        protected override SourceRefreshResult PerformRefreshFromSource()
        {
            // Starts as success, so an owner that is not a BlobObject reports a successful refresh
            // without the file ever being read.
            SourceRefreshResult result = new SourceRefreshResult(true);

            if (OwnerObject is BlobObject)
            {
                BlobObject blob = OwnerObject as BlobObject;

                try
                {
                    // The using block closes the file even when Load throws.
                    using (System.IO.FileStream fileStream = System.IO.File.OpenRead(this.SourceFilePath))
                    {
                        blob.Load(fileStream, true);
                    }
                }
                catch (Exception exc)
                {
                    // Any exception from opening or loading the file becomes a failed result
                    // carrying its message instead of propagating to the caller.
                    result = new SourceRefreshResult(
                        false,
                        ResourceString.FromException(exc));
                }
            }
            
 
            return result;
        }
    }
}
