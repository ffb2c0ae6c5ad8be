namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Queries;
    using Galrilin.Phoenix.Core.Services;
    using Galrilin.Phoenix.Core.Types;

    #endregion

    /// <summary>
    /// The BlobObject class is a file object type used for holding arbitrary blobs for a file based extension.
    /// </summary>
    [Serializable]
    [DisplayableObject]
    [AssignableAsSource]
    [FriendlyName(typeof(BlobObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "blobobject.friendly.name")]
    public class BlobObject : StreamableObjectBase
	{
        #region Fields

		/// <summary>
		/// The contents are not serialized with the object; they are restored through Load when
		/// first asked for.
		/// </summary>
		[NonSerialized]
		private byte[] bytes;

	    /// <summary>
	    /// -1 means the icon has not been looked up; it stays -1 in console mode or without a file
	    /// source.
	    /// </summary>
	    [NonSerialized]
	    private int fileImageIndex = -1;

	    #endregion

        #region Constructors

        public static string BlobObjectObjectType
        {
            get { return "BlobObject"; }
        }

        /// <summary>
        /// Constructor hiding
        /// </summary>
        public BlobObject() : this(Guid.NewGuid()) { }

        /// <summary>
        /// Constructor hiding
        /// </summary>
        /// <param name="id"></param>
        public BlobObject(Guid id) : base(id) {}

        /// <summary>
        /// Constructor hiding
        /// </summary>
        /// <param name="fileName"></param>
        public BlobObject(string fileName) : this()
		{
			LoadFromFile(fileName);
		}

		/// <summary>
		/// Internal serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected BlobObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}

        #endregion

        #region Methods

        /// <summary>
        /// Loads the contents on first access if they are not loaded yet.
        /// </summary>
        public byte[] GetBytes()
        {
            checkLoaded();
            return bytes;
        }

        /// <summary>
        /// Marks the object loaded so a later GetBytes does not reload and overwrite these bytes;
        /// null becomes an empty array.
        /// </summary>
        public void SetBytes(byte[] newBytes)
        {
            Loaded = true;

            bytes = newBytes ?? new byte[0];
        }

        /// <summary>
        /// Sets the <see cref="bytes"/> property to the value of <paramref name="newBytes"/>.
        /// </summary>
        /// <param name="newBytes"></param>
        public void SetBytes(List<byte> newBytes)
        {
            Loaded = true;

            if (newBytes != null)
            {
                bytes = newBytes.ToArray();
            }
            else
            {
                bytes = new byte[0];
            }
        }

        /// <summary>
        /// Get the image column value to display in the grid.
        /// </summary>
        /// <remarks>
        /// This version utilizes the External Source information to determine the image to display.
        /// </remarks>
        public override int ImageIndex
        {
            get
            {
                //This is keyed off of the Externals Source because the user supplies a Path which determines
                //not only file extension, but also the displayable icon for the file.
                if (fileImageIndex == -1 && ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
                {
                    if (ExternalSource is ExternalFileSource)
                    {
                        string fileExtension = (ExternalSource as ExternalFileSource).FileExtension;
                        fileImageIndex = ServiceManager.PresentationService.GetImageIndexForFileExtension(fileExtension);
                    }
                }
                return fileImageIndex;
            }
        }

        public override string ObjectType
        {
            get { return BlobObjectObjectType; }
        }

        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("blob.object.initial.name");
        }

        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Blobs may live only in document or result folders, or in folders nested under them,
            // and the base class must also allow it.
            return (obj is DocumentsFolderObject || obj is ResultFolderObject ||
                   ((obj.IsDescendentOf(typeof(DocumentsFolderObject)) || (obj.IsDescendentOf(typeof(ResultFolderObject)))) && obj is FolderObject)) &&
                   base.DetermineCanBeParentedTo(obj);
        }

        /// <summary>
        /// Loads the object from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void LoadFromFile(string fileName)
        {
            // The stream is opened before the existence check, so a missing file fails here with
            // the stream's own exception.
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                if (File.Exists(fileName))
                {
                    DoLoad(stream);

                    // Records the source path so the icon can later be chosen from the file
                    // extension.
                    setExternalFileSource(fileName);
                }
                else
                {
                    throw new ArgumentException((string)ResourceStringHelper.GetObjectsCommonResourceString("file.does.not.exist.exception.message", fileName));
                }
            }
            finally
            {
                stream.Close();
            }
        }


        /// <summary>
        /// Utilized in Loading process to serialize information from the database.
        /// </summary>
        /// <param name="stream"></param>
        protected override void DoLoad(Stream stream)
        {
            // Sized to the whole stream, so the stream must support Length; reads repeat until the
            // array is filled or the stream ends.
            bytes = new byte[stream.Length];
            int offset = 0;
            int read;
            while (offset < bytes.Length && (read = stream.Read(bytes, offset, bytes.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Utilized in the Saving process to serialize information back to the database.
        /// </summary>
        /// <param name="stream">The stream.</param>
        protected override void DoSave(Stream stream)
        {
            // Empty or unloaded contents write nothing to the stream.
            if (bytes != null && bytes.Length > 0)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private void setExternalFileSource(string fileName)
		{
			IObjectSource source = new BinaryFileSource(Id);
			ExternalSource = source;
			((ExternalFileSource)ExternalSource).SourceFilePath = fileName;
        }

#endregion

        #region Private Methods

        private void checkLoaded()
		{
			if (!Loaded) Load();
		}

        #endregion
    }
}
