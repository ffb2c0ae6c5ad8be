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
    public class ChildCodeFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public ChildCodeFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public ChildCodeFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected ChildCodeFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // Uses the generic folder icon, cached in this class's own static field.
            get { return ChildCodeFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return ChildCodeFolderObjectType; }
        }

        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Nests only under the code folder or another child code folder, keeping it in the
            // code branch.
            return (obj is ChildCodeFolderObject || obj is CodeFolderObject);
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            // Shares the generic folder initial name.
            return ResourceStringHelper.GetObjectsCommonResourceString("folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int ChildCodeFolderImageIndex
        {
            get
            {
                if (childCodeFolderImageIndex == -1)
                {
                    // The first read loads the image and stores the index; -1 marks not yet
                    // loaded.
                    childCodeFolderImageIndex = getImageIndex("folder.png");
                }
                return childCodeFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string ChildCodeFolderObjectType
        {
            // Type key shown in the project explorer.
            get { return "ChildCodeFolder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(ChildCodeFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized]
        private static int childCodeFolderImageIndex = -1;
        // }} Static Declarations        
    }
}
