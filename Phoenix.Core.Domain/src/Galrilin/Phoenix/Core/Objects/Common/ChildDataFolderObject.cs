using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Folder class
    /// </summary>
    [Serializable]
    [SupportsCopy]
    public class ChildDataFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public ChildDataFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public ChildDataFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected ChildDataFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // Shares folder.png with FolderObject, but caches its own index in a separate static
            // field, so the image is looked up once per class.
            get { return ChildDataFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return ChildDataFolderObjectType; }
        }

        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // A child data folder nests only under the data folder or another child data folder,
            // which keeps it inside the data branch of the tree.
            return (obj is ChildDataFolderObject || obj is DataFolderObject);
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            // Uses the same initial-name resource as a plain folder, so new child data folders are
            // named like ordinary folders.
            return ResourceStringHelper.GetObjectsCommonResourceString("folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        [ObjectImageIndex]
        public static int ChildDataFolderImageIndex
        {
            get
            {
                // The value -1 means not yet loaded; the first read fills the cache and later
                // reads reuse it. The check and the store are not locked together, so concurrent
                // first reads may each load the image.
                if (childDataFolderImageIndex == -1)
                {
                    childDataFolderImageIndex = getImageIndex("folder.png");
                }
                return childDataFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string ChildDataFolderObjectType
        {
            // This string is the type key shown in the project explorer; renaming it changes how
            // existing objects of this class are identified there.
            get { return "ChildDataFolder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            // The resource name is built as the images namespace plus the file name, so the image
            // must be embedded under exactly that prefix in the assembly of this type.
            return ResourceUtils.GetImageFromResource(typeof(ChildDataFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized]
        private static int childDataFolderImageIndex = -1;
        // }} Static Declarations        
    }
}
