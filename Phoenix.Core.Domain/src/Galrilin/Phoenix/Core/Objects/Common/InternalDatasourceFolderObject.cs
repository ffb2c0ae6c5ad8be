using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Folder class
    /// </summary>
    [Serializable]
    [SupportsCopy(false)]
    [SupportsTemplate(false)]
    public class InternalDatasourceFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public InternalDatasourceFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public InternalDatasourceFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected InternalDatasourceFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // Uses a dedicated icon, cached on first read.
            get { return InternalDataSourceFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            // Type key shown in the project explorer.
            get { return InternalDataSourceFolderObjectType; }
        }

        /// <summary>
        /// Determines if this instance can be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            // The folder name is fixed, so renaming is never allowed.
            return false;
        }

        /// <summary>
        /// Determines if this instance can be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            // Never deletable while the executable that owns it exists.
            return false;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // The parent must be an executable. Re-accepting the current parent lets copying pass;
            // moving to a different executable is rejected.
            return (obj is IExecutable && (Parent == null || Parent == obj));
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            // The initial-name resource for the internal data source folder.
            return ResourceStringHelper.GetObjectsCommonResourceString("internal.data.source.folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int InternalDataSourceFolderImageIndex
        {
            get
            {
                if (internalDatasourceFolderImageIndex == -1)
                {
                    // Loaded on first read; -1 marks not loaded.
                    internalDatasourceFolderImageIndex = getImageIndex("internalDatasourceFolder.png");
                }
                return internalDatasourceFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string InternalDataSourceFolderObjectType
        {
            // Type key for the project explorer.
            get { return "InternalDataSourceFolder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(InternalDatasourceFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized]
        private static int internalDatasourceFolderImageIndex = -1;
        // }}
    }
}
