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
    [SupportsCopy(false)]
    [SupportsTemplate(false)]
    public class FolderObject : ObjectBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public FolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public FolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected FolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // The generic folder icon, cached in its own static field.
            get { return FolderImageIndex;}
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            // Type key shown for plain folders.
            get { return FolderObjectType; }
        }

        #endregion      

        #region Protected methods

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
             return ResourceStringHelper.GetObjectsCommonResourceString("folder.object.initial.name");
        }
        
        /// <summary>
        /// Gets the child comparer.
        /// </summary>
        protected override Comparison<IObject> GetChildOrderComparer()
        {
            // Children are sorted with CompareChildObjects, so folders are listed before other
            // objects.
            return CompareChildObjects;
        }

        /// <summary>
        /// Compares the child objects.
        /// </summary>        
        protected virtual int CompareChildObjects(IObject value1, IObject value2)
        {
            // Two folders, or two non-folders, are ordered by name; in a mixed pair the folder
            // comes first. For example, folder "b" sorts before file "a".
            int returnValue;
            if (value1 is FolderObject && value2 is FolderObject)
                returnValue = compareObjectsByName(value1, value2);
            else if(!(value1 is FolderObject) && !(value2 is FolderObject))
                returnValue = compareObjectsByName(value1, value2);
            else if (value1 is FolderObject)
                returnValue = -1;
            else
                returnValue = 1;

            // Returns a negative, zero or positive value, as Comparison expects.
            return returnValue;
        }

        #endregion

        #region Static Properties
        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int FolderImageIndex
        {
            get
            {
                if (folderImageIndex == -1)
                {
                    // Lazily loads the shared folder.png index; -1 means not yet loaded.
                    folderImageIndex = getImageIndex("folder.png");
                }
                return folderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string FolderObjectType
        {
            get { return "Folder"; }
        }

        #endregion

        // {{ Helper methods
        private int compareObjectsByName(IObject value1, IObject value2)
        {
            int returnValue;

            // Names are compared ignoring case, and a null object sorts first. Two nulls give 1
            // rather than 0.
            if (value1 != null && value2 != null)
                returnValue = string.Compare(value1.Name, value2.Name, true);
            else if (value1 == null)
                returnValue = -1;
            else
                returnValue = 1;
            
            return returnValue;
        }
        // }}
        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof (FolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        // {{ Static Declarations
        [NonSerialized] 
        private static int folderImageIndex = -1;
        // }} Static Declarations
    }
}
