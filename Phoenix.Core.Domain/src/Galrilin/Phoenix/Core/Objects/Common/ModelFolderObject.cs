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
    [SystemObject]
    [SupportsCopy(false)]
    [SupportsTemplate(false)]
    public class ModelFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public ModelFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public ModelFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected ModelFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            get { return ModelFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return ModelFolderObjectType; }
        }

        /// <summary>
        /// Determines if this instance can be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            // A fixed system folder, so renaming is never allowed.
            return false;
        }

        /// <summary>
        /// Determines if this instance can be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            // Never deletable, so the models branch always exists.
            return false;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Only the project root can be the parent; accepting the current parent again lets a
            // copy pass this check.
            return (obj is ProjectRootObject && ( Parent == null || Parent == obj)); // ('Parent == obj') is for copying
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            // The initial-name resource for the models folder.
            return ResourceStringHelper.GetObjectsCommonResourceString("models.folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int ModelFolderImageIndex
        {
            get
            {
                if (modelFolderImageIndex == -1)
                {
                    // Lazily loaded with -1 as the unset marker.
                    modelFolderImageIndex = getImageIndex("modelFolder.png");
                }
                return modelFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string ModelFolderObjectType
        {
            // Type key for the project explorer; changing it affects how existing objects are
            // identified.
            get { return "ModelFolder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(ModelFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized]
        private static int modelFolderImageIndex = -1;
        // }} Static Declarations        
    }
}
