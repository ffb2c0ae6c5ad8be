using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Advisors.Objects;
using Galrilin.Phoenix.Core.EntityStatus;
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// An object representing the documents folder object in the project tree.
    /// </summary>
    [Serializable]
    [SystemObject]
    [SupportsCopy(false)]
    [SupportsTemplate(false)]

    public class DocumentsFolderObject : FolderObject
    {
        /// <summary>
        /// Constructor for DocumentsFolderObject.
        /// </summary>
        public DocumentsFolderObject()
            : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Constructor for DocumentsFolderObject using the given guid as this object's template id.
        /// </summary>
        /// <param name="id"></param>
        public DocumentsFolderObject(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Deserialization constructor; the base restores the id and any persisted state, so
        /// nothing here needs to be read back.
        /// </summary>
        protected DocumentsFolderObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Type string used as this object's ObjectType; changing it changes what the object
        /// reports as its type.
        /// </summary>
        public static string DocumentsFolderObjectType
        {
            get { return "DocumentsFolder"; }
        }

        /// <summary>
        /// Returns the FolderImageIndex.
        /// </summary>
        public override int ImageIndex
        {
            // Shares the generic folder icon rather than loading a dedicated one.
            get { return FolderObject.FolderImageIndex; }
        }

        /// <summary>
        /// Returns the DocumentsFolderObjectType.
        /// </summary>
        public override string ObjectType
        {
            get { return DocumentsFolderObjectType; }
        }

        /// <summary>
        /// Always returns false, this object cannot be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            return false;
        }

        /// <summary>
        /// Always returns false, this object cannot be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            return false;
        }

        /// <summary>
        /// Only returns true if the given object is a ProjectRootObject.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // A documents folder may only sit directly under the project root; any other parent is
            // refused.
            return obj is ProjectRootObject;
        }

        /// <summary>
        /// Returns a Documents ResourceString.
        /// </summary>
        /// <returns></returns>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("documents.folder.object.initial.name");
        }
    }

    /// <summary>
    /// An object representing the operational folder object in the project tree.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    [SupportsCopy(false)]
    [SupportsTemplate(false)]
    [Obsolete("No longer used")]
    public class OperationalFolderObject : ObjectBase
    {
        /// <summary>
        /// Constructor for OperationalFolderObject.
        /// </summary>
        public OperationalFolderObject()
        {
        }

        /// <summary>
        /// Constructor for OperationalFolderObject using the given guid as this object's template id.
        /// </summary>
        /// <param name="id"></param>
        public OperationalFolderObject(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Deserialization constructor kept so projects that still hold this object can be read
        /// back.
        /// </summary>
        protected OperationalFolderObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the OperationalFolderImageIndex
        /// </summary>
        public override int ImageIndex
        {
            get { return OperationalFolderImageIndex; }
        }

        /// <summary>
        /// Gets the OperationalFolderObjectType
        /// </summary>
        public override string ObjectType
        {
            get { return OperationalFolderObjectType; }
        }

        /// <summary>
        /// Always returns false, this object cannot be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            return false;
        }

        /// <summary>
        /// Always returns false, this object cannot be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            return false;
        }

        /// <summary>
        /// Only returns true if the given object is a ProjectRootObject, and the
        /// OperationalFolderObject has no Parent or already has the given object as its Parent.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Only a project root may parent this folder, and once parented it cannot be moved to
            // a different root; re-parenting to the same root is still allowed.
            return ((obj is ProjectRootObject) && ((Parent == null) || (Parent == obj)));
        }

        /// <summary>
        /// Returns an OperationalFolder ResourceString.
        /// </summary>
        /// <returns></returns>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("operational.folder.object.initial.name");
        }

        /// <summary>
        /// Returns the OperationalFolder ImageIndex.
        /// </summary>
        public static int OperationalFolderImageIndex
        {
            get
            {
                // The icon is looked up once and cached; -1 means not loaded yet, and the check is
                // not locked, so two threads may both load it.
                if (operationalFolderImageIndex == -1)
                {
                    operationalFolderImageIndex = GetImageIndex("operationalFolder.png");
                }
                return operationalFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the OperationalFolderObjectType
        /// </summary>
        public static string OperationalFolderObjectType
        {
            get { return "OperationalFolder"; }
        }

        /// <summary>
        /// Returns the image index for the given image in resources.
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        private static int GetImageIndex(string imageName)
        {
            // The resource name is built as the namespace prefix plus the file name, so imageName
            // must match the embedded resource file name exactly.
            return Utils.ResourceUtils.GetImageFromResource(typeof(OperationalFolderObject), @"Galrilin.Phoenix.Core.Images." + imageName);
        }

        #region Private Data Members

        /// <summary>
        /// The OperationalFolder ImageIndex.
        /// </summary>
        [NonSerialized]
        private static int operationalFolderImageIndex = -1;

        #endregion
    }

    /// <summary>
    /// An object representing the results folder object in the project tree.
    /// </summary>
    [Serializable]
    [SupportsCopy(false)]
    [SupportsTemplate(false)]
    public class ResultFolderObject : FolderObject
    {
        /// <summary>
        /// Constructor for ResultFolderObject.
        /// </summary>
        public ResultFolderObject()
        {
        }

        /// <summary>
        /// Constructor for ResultFolderObject using the given guid as this object's template id.
        /// </summary>
        /// <param name="id"></param>
        public ResultFolderObject(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Deserialization constructor; all state is restored by the base.
        /// </summary>
        protected ResultFolderObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Returns the ResultFolderImageIndex.
        /// </summary>
        public override int ImageIndex
        {
            get { return ResultFolderImageIndex; }
        }

        /// <summary>
        /// Returns the ResultFolderObjectType.
        /// </summary>
        public override string ObjectType
        {
            get { return ResultFolderObjectType; }
        }

        /// <summary>
        /// Always returns false, this object cannot be renamed.
        /// </summary>
        public override bool CanBeRenamed()
        {
            return false;
        }

        /// <summary>
        /// Always returns false, this object cannot be deleted.
        /// </summary>
        public override bool CanBeDeleted()
        {
            return false;
        }

        /// <summary>
        /// Returns true if the given parentObject is an Executable. Only the parent executable can
        /// set the parent of the execution results folder.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Only an executable may own a results folder, and once one does, no other executable
            // can take it over.
            return ((obj is Executable.IExecutable) && ((Parent == null) || (Parent == obj)));
        }

        /// <summary>
        /// Returns a Results ResourceString.
        /// </summary>
        /// <returns></returns>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("result.folder.object.initial.name");
        }

        /// <summary>
        /// Returns the ResultFolderImageIndex.
        /// </summary>
        public static int ResultFolderImageIndex
        {
            // Results folders use the shared folder icon.
            get { return FolderObject.FolderImageIndex; }
        }

        /// <summary>
        /// Returns the ResultFolderObjectType.
        /// </summary>
        public static string ResultFolderObjectType
        {
            get { return "ResultFolder"; }
        }
    }
}
