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
    public class ShortcutFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public ShortcutFolderObject()
            : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public ShortcutFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected ShortcutFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Static Properties

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string ShortcutFolderObjectType
        {
            // Type key for shortcut folders; it has no icon of its own.
            get { return "ShortcutFolder"; }
        }

        #endregion

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // Reuses FolderObject's cached icon rather than loading a separate image.
            get { return FolderObject.FolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return ShortcutFolderObjectType; }
        }

        /// <summary>
        /// Determines if this instance can be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            // A fixed system folder, so it can never be renamed.
            return false;
        }

        /// <summary>
        /// Determines if this instance can be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            // Never deletable.
            return false;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Any project root is accepted as the parent; the current Parent is not compared.
            return (obj is ProjectRootObject);
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("shortcut.folder.object.initial.name");
        }

        #endregion
    }
}
