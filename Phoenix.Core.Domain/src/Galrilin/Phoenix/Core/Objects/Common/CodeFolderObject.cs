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
    public class CodeFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public CodeFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public CodeFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected CodeFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            get { return CodeFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return CodeFolderObjectType; }
        }

        /// <summary>
        /// Determines if this instance can be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            // A system folder with a fixed name, so it can never be renamed.
            return false;
        }

        /// <summary>
        /// Determines if this instance can be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            // Never deletable, so the code branch of the project always keeps its root.
            return false;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Allowed only under the project root. The Parent == obj case lets the object
            // re-accept its current parent, which is needed when copying; a parent other than the
            // root is never accepted.
            return (obj is ProjectRootObject && ( Parent == null || Parent == obj));
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            // Has its own initial-name resource, distinct from the generic folder name.
            return ResourceStringHelper.GetObjectsCommonResourceString("code.folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int CodeFolderImageIndex
        {
            get
            {
                if (codeFolderImageIndex == -1)
                {
                    // Lazily cached with -1 as the not-loaded marker, the same pattern as the
                    // other folder classes.
                    codeFolderImageIndex = getImageIndex("codeFolder.png");
                }
                return codeFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string CodeFolderObjectType
        {
            // Type key used in the project explorer; keep it stable for existing projects.
            get { return "CodeFolder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(CodeFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized]
        private static int codeFolderImageIndex = -1;
        // }} Static Declarations        
    }
}
