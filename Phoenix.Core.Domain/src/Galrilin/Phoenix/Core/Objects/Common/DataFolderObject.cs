using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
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
    public class DataFolderObject : FolderObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        public DataFolderObject()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderObject"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public DataFolderObject(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance, with the specified serialization info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context (follows standard serialization semantics).</param>
        protected DataFolderObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region IObjectImplementation members

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public override int ImageIndex
        {
            // Uses the data folder icon, cached once per class.
            get { return DataFolderImageIndex; }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public override string ObjectType
        {
            get { return DataFolderObjectType; }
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
            // Never deletable, so import and data content always have a home.
            return false;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Determines whether this instance can be parented to the specified obj.
        /// </summary>        
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            // Unlike the code and model folders, this check does not compare against the current
            // Parent, so any project root is accepted.
            return (obj is ProjectRootObject);
        }

        /// <summary>
        /// Gets the initial object name for the folder.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("data.folder.object.initial.name");
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Returns the image index used to show a instance of this class in the project explorer
        /// </summary>
        public static int DataFolderImageIndex
        {
            get
            {
                if (dataFolderImageIndex == -1)
                {
                    // Lazily cached; -1 marks not loaded.
                    dataFolderImageIndex = getImageIndex("dataFolder.png");
                }
                return dataFolderImageIndex;
            }
        }

        /// <summary>
        /// Returns the string used to show a instance of this class in the project explorer
        /// </summary>
        public static string DataFolderObjectType
        {
            // Type key used in the project explorer.
            get { return "DataFolder"; }
        }

        /// <summary>
        /// Gets the name of the help file associated with this instance.
        /// </summary>
        /// <value>The name of the help file.</value>
        public override string HelpFileName
        {
            // The name of the help topic for this folder type.
            get { return "data_folder"; }
        }

        #endregion


        #region Unmanaged resource image indexes

        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(DataFolderObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion


        #region Context menu, DragDrop and DoubleClick related

        // {{ Static Declarations
        [NonSerialized] 
        private static int ImportImageIndex = getImageIndex("importFile.png");
        /// <summary>
        /// ImportImageIndex is loaded eagerly by the static initializer, unlike the lazily cached
        /// folder index.
        /// </summary>
        [NonSerialized]
        private static int dataFolderImageIndex = -1;
        // }} Static Declarations

        /// <summary>
        /// Performs the get object menu.
        /// </summary>                
        protected override IMenu PerformGetObjectMenu()
        {
            // Starts from the base menu, which may be null, and appends the import entry to it.
            var menu = base.PerformGetObjectMenu();

            // Without a presentation service no menu is created or extended, and the base result
            // is returned as is.
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // Creates a menu only when the base supplied none, so the import entry always has
                // a container.
                if(menu == null)
                    menu = ServiceManager.PresentationService.CreateMenu("DataFolderContextMenu");
                // The order value -int.MaxValue places the import entry first in the menu.
                var importFile = ((IMenuItemContainer)menu).NewMenuItem("import",ResourceStringHelper.GetObjectsCommonResourceString("import.context.menu"),ImportImageIndex,-int.MaxValue, importFileClick);
                menu.AddMenuItem(importFile);
            }
            return menu;
        }

        /// <summary>
        /// Asks the eventing service to open a file; the click does nothing when that service is
        /// unavailable.
        /// </summary>
        private void importFileClick(Object sender, EventArgs e)
        {
            if (ServiceManager.IsEventingServiceAvailable)
            {
                ServiceManager.EventingService.FileSystem.OpenFile();
            }
        }

        #endregion   
    }
}
