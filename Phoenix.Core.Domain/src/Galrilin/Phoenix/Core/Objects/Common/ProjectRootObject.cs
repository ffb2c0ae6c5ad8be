/*
 * Keeps the root record of one project: a registry that maps each object id to its full name, type
 * name and assembly-qualified class name, plus project data, the project file source, the starting
 * workflow, a list of waiting jobs and the root's context menu. Objects call RegisterObject,
 * UnregisterObject, ChangeRegisteredObjectName and ChangeRegisteredObjectId as they are created,
 * renamed, re-keyed or removed. Lookups then resolve ids back to live objects through the object
 * browser service by full name. While registration logging is on, every registry change is also
 * recorded, so it can be exported as merge instructions and replayed on another root. Saving
 * either packages the repository into the project file or falls back to the base save, and the
 * RequiresRepositorySave flag drives the Save menu item. Closing checks for running executions,
 * offers to save, hides the project's open windows and unloads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Analytics;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Common.Binary;
using Galrilin.Phoenix.Core.Objects.Common.FileShortcut;
using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Threading;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Common
{
    /// <summary>
    /// Root that stores the information for one Phoenix .hdbx file
    /// </summary>
    [Serializable, DisplayProperties, SystemObject, SupportsCopy(false), SupportsTemplate(false)]
    public class ProjectRootObject : ObjectBase
    {
        #region members

        /// <summary>
        /// Static cache shared by all project roots; -1 means the root icon has not been loaded
        /// yet, so RootImageIndex looks it up again.
        /// </summary>
        [NonSerialized] private static int rootImageIndex = -1;
        [NonSerialized] private IMenu menu;
        [NonSerialized] private IMenuItem saveProject;
        [NonSerialized] private IMenuItem saveProjectAs;
        [NonSerialized] private IMenuItem closeProject;
        /// <summary>
        /// Set while PerformFullSave is packaging the repository, so that a nested PerformFullSave
        /// falls through to the base save instead of packaging again.
        /// </summary>
        [NonSerialized] private bool creatingPackage;
        /// <summary>
        /// Raw flag only; the RequiresRepositorySave property also reports true when the project
        /// file is missing or the object is Modified.
        /// </summary>
        [NonSerialized] private bool requiresRepositorySave;
        /// <summary>
        /// Registry keyed by object id. Its ICollection.SyncRoot is the lock used by every registry
        /// and log method, so it must exist before any of them run.
        /// </summary>
        private Dictionary<Guid, ProjectRegisteredObjectInfo> registeredObjects;
        private Dictionary<string, object> projectData;
        private ProjectFileSource projectFile;
        [NonSerialized] private IWorkflow startingWorkflow;
        /// <summary>
        /// Serialized, unlike startingWorkflow, so after loading GetStartingWorkflow can find the
        /// workflow again by id.
        /// </summary>
        private Guid startingWorkflowId = Guid.Empty;
        [NonSerialized] private string repositoryFilePath;
        [NonSerialized] private bool isUnloading;
        private string customImageName = string.Empty;
        /// <summary>
        /// -1 means not resolved yet or resolution failed; CustomImageIndex then retries from
        /// customImageName on the next read.
        /// </summary>
        [NonSerialized] private int customImageIndex = -1;
        [NonSerialized] private List<ObjectTrackingLogEntry> objectRegistrationLog;
        /// <summary>
        /// Nesting depth of StartRegistrationLogging calls. It is serialized while the log itself
        /// is not, so a root loaded with a positive count starts a new log on its next registry
        /// change.
        /// </summary>
        private int addRemoveLoggingCount;
        [NonSerialized] private EventHandler jobListChanged;
        /// <summary>
        /// Created lazily by createWaitingJobsCollection, so code that reads it directly must allow
        /// for null.
        /// </summary>
        private List<IJob> waitingJobs;

        #endregion

        #region constructors

        /// <summary>
        /// Builds a project root object (*.hdbox) from the project file specified
        /// </summary>
        /// <param name="fileLocation"></param>
        public ProjectRootObject(string fileLocation) : this()
        {
            // Runs after the chained constructors, so the ProjectFileSource created in initialize
            // already exists when its path is set.
            projectFile.SourceFilePath = fileLocation;
        }

        /// <summary>
        /// Constructor - used by the repository manager class
        /// </summary>
        public ProjectRootObject()
            : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Pass in id - used by the repository manager class
        /// </summary>
        public ProjectRootObject(Guid id) : base(id)
        {
            // Creates the project file source and registers the root itself. This relies on
            // InitializeObject having already created registeredObjects.
            initialize();
        }

        /// <summary>
        /// Deserializing ctor
        /// </summary>
        protected ProjectRootObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// A deserialized root may carry its project file as the generic ExternalSource. It is
        /// moved into projectFile and ExternalSource is cleared, and a blank source is created when
        /// none is found. This keeps projectFile non-null for HasProjectFileAssociation and
        /// RequiresRepositorySave, which dereference it without checks.
        /// </summary>
        protected override void PerformDeserializationComplete()
        {
            base.PerformDeserializationComplete();
            if (ExternalSource is ProjectFileSource)
            {
                projectFile = ExternalSource as ProjectFileSource;
                ExternalSource = null;
            }
            if (projectFile == null)
            {
                projectFile = new ProjectFileSource();
            }
        }

        /// <summary>
        /// Overrides dispose and disposes the starting workflow.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the starting workflow first, and only if it is not already disposed, then
            // drops the reference so later getters do not return a disposed workflow.
            if (startingWorkflow != null)
            {
                if (!startingWorkflow.Disposed)
                {
                    startingWorkflow.Dispose();
                }
                startingWorkflow = null;
            }
            base.Dispose(disposing);
        }

        #endregion constructors

        #region properties
		[Information(typeof(IObject), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group", "")]
        public ProjectFileSource ProjectFile
        {
            get { return projectFile; }
        }

        /// <summary>
        /// True only when a file path is set and the source is writable. PerformFullSave and
        /// doRepositorySave use this to choose between packaging to the file and the base save or a
        /// Save As prompt.
        /// </summary>
        public bool HasProjectFileAssociation
        {
            get
            {
                return !string.IsNullOrEmpty(projectFile.SourceFilePath) && !projectFile.IsReadOnly;
            }
        }

        /// <summary>
        /// The dictionaries are created only for new objects; during deserialization they are
        /// filled from the stream instead. The project data keys compare case-insensitively under
        /// the current culture, so "Path" and "path" are the same entry.
        /// </summary>
        protected override void InitializeObject()
        {
            base.InitializeObject();
            if (!Deserializing)
            {
                projectData = new Dictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
                registeredObjects = new Dictionary<Guid, ProjectRegisteredObjectInfo>();
                object registerLock = ((System.Collections.ICollection)registeredObjects).SyncRoot;
            }
        }

        /// <summary>
        /// Uses the custom icon when one is resolved (index 0 or higher) and otherwise falls back
        /// to the shared root icon.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                if (CustomImageIndex < 0)
                {
                    return RootImageIndex;
                }
                return CustomImageIndex;
            }
        }

        /// <summary>
        /// Custom image name
        /// </summary>
        public string CustomImageName
        {
            get { return customImageName; }
            // A null value is stored as an empty string. The cached index is reset so the new
            // image is loaded lazily, and the object browser is told to redraw the icon at once.
            set
            {
                if (customImageName != value)
                {
                    customImageName = value ?? string.Empty;
                    // Clear the index so that the next time it's used it will be pulled from the file.
                    customImageIndex = -1;
                    Modified = true;
                    // Make the change take effect right away.
                    ServiceManager.ObjectBrowserService.NotifyOfObjectIconChange(this);
                }
            }
        }

        /// <summary>
        /// Custom image index
        /// </summary>
        public int CustomImageIndex
        {
            // Lazily turns customImageName into an image index. On any failure the error is logged
            // and the index stays -1, so ImageIndex shows the root icon and the next read tries
            // again.
            get
            {
                if (customImageIndex < 0 && !string.IsNullOrEmpty(customImageName))
                {
                    try
                    {
                        customImageIndex = getImageIndex(customImageName);
                    }
                    catch (Exception ex)
                    {
                        LoggingServiceProxy.Error("Error getting custom image: " + customImageIndex, ex);
                        customImageIndex = -1;
                    }
                }
                return customImageIndex;
            }
        }

        public override string ObjectType
        {
            get { return RootObjectType; }
        }

        /// <summary>
        /// Implements custom save to perform repository-only save, skipping writing the file. This can improve performance on the server.
        /// </summary>
        public void RepositoryOnlySave()
        {
            base.PerformFullSave(false, true);
            RequiresRepositorySave = true;
        }

        /// <summary>
        /// Worked path: with a writable file path and creatingPackage false, the flag is set and
        /// the repository is packaged to projectFile.SourceFilePath. If packaging calls back into
        /// this method, the nested call takes the base-save branch and clears the flag. If the flag
        /// is still set afterwards, it takes the packaging result. RequiresRepositorySave ends up
        /// false only when packaging reported success; a base-only save leaves it true.
        /// </summary>
        protected internal override void PerformFullSave(bool showProgressBar, bool createRecentMenu)
        {
            var success = false;
            if (ServiceManager.IsDataServiceAvailable)
            {
                // Any pending worksheet unload is cancelled before saving, when a data service is
                // present.
                ServiceManager.DataService.CancelUnloadWorksheets();
            }
            if (creatingPackage || !HasProjectFileAssociation)
            {
                base.PerformFullSave(showProgressBar, createRecentMenu);
                creatingPackage = false;
            }
            else if (HasProjectFileAssociation && !creatingPackage)
            {
                creatingPackage = true; // prevent re-trigger
                success = ServiceManager.ObjectBrowserService.PackageRepository(Repository, projectFile.SourceFilePath, showProgressBar,
                                                                                createRecentMenu);

                if (creatingPackage)
                {
                    creatingPackage = success; // allow future re-triggers
                }
            }
            RequiresRepositorySave = !success;
        }

        /// <summary>
        /// The menu is built once and cached for the object's lifetime.
        /// </summary>
        protected override IMenu PerformGetObjectMenu()
        {
            if (menu == null)
            {
                buildMenu();
            }
            return menu;
        }

        /// <summary>
        /// A project root is never placed under another object.
        /// </summary>
        protected override bool DetermineCanBeParentedTo(IObject obj)
        {
            return false;
        }

        /// <summary>
        /// Get unique object name for root object
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceString.FromLiteral(ServiceManager.ObjectBrowserService.GetNextRepositoryName(null,
                                                                                                        (string)ResourceStringHelper.
                                                                                                            GetObjectsCommonResourceString
                                                                                                            ("root.object.initial.name")));
        }

        /// <summary>
        /// Determines the name of the project
        /// </summary>
        public override string Name
        {
            get { return base.Name; }
            // Renaming to the current name does nothing. Uniqueness holds when
            // GetNextRepositoryName returns the requested name unchanged; otherwise
            // DuplicateNameException is thrown before any state changes. The root's own registry
            // entry is set to the old full name before base.Name changes, and then descendants
            // whose full names start with that old name plus "." are rewritten to the new prefix.
            internal set
            {
                if (value == Name)
                {
                    return;
                }
                string oldFullName = FullName;

                // Ensure name is unique (case-insensitive)
                if (ServiceManager.ObjectBrowserService.GetNextRepositoryName(Repository, value) != value)
                {
                    throw new DuplicateNameException(ResourceStringHelper.GetObjectsResourceString("duplicate.project.name", value));
                }

                ProjectRegisteredObjectInfo info;
                lock (RegisterLock)
                {
                    info = registeredObjects[Id];
                }
                info.ObjectFullName = oldFullName;
                base.Name = value;
                updateAllRegisteredObjectsWithNewName(oldFullName, FullName);
            }
        }

        /// <summary>
        /// These overrides keep the base behaviour and only add IgnoreInformation.
        /// </summary>
        [IgnoreInformation]
        public override bool Modified
        {
            get
            {
                return base.Modified;
            }
            set
            {
                base.Modified = value;
            }
        }
        [IgnoreInformation]
        public override DateTime LastModifiedDateTime => base.LastModifiedDateTime;

        /// <summary>
        /// Project Data
        /// </summary>
        public Dictionary<string, object> ProjectData
        {
            get { return projectData; }
        }

        /// <summary>
        /// All registry and log access synchronizes on the registry dictionary's SyncRoot, so the
        /// same lock is held re-entrantly when these methods call each other.
        /// </summary>
        private object RegisterLock
        {
            get { return ((System.Collections.ICollection)registeredObjects).SyncRoot; }
        }

        #endregion properties

        #region methods

        #region Object Registration

        /// <summary>
        /// Registers objects
        /// </summary>
        /// <param name="obj">the object being saved or renamed</param>
        public void RegisterObject(IObject obj)
        {
            // For an id that is not yet known, a stale entry with the same full name (matched
            // case-insensitively) is first dropped together with its pending log entry. This
            // handles a rename or a delete and restore that produced a new id for the same path.
            // The stored class name is "TypeFullName, AssemblyName", which Type.GetType in
            // GetObjects can resolve again. The root registering itself does not mark the
            // repository as needing a save or mark it Modified, because that happens during
            // construction.
            lock (RegisterLock)
            {
                if (!registeredObjects.ContainsKey(obj.Id))
                {
                    // If this is a rename or delete/undelete on the file system, the registeredObjects collection could contain an objectInfo
                    // with the same name as the object being registered but a different ID.
                    var staleObjectInfo = registeredObjects.Values.FirstOrDefault(
                        value => string.Equals(value.ObjectFullName, obj.FullName, StringComparison.CurrentCultureIgnoreCase));
                    if (staleObjectInfo != null)
                    {
                        registeredObjects.Remove(staleObjectInfo.ObjectId);
                        removeObjectRegistrationEntry(staleObjectInfo);
                    }
                    string classTypeInLoadedAssembly = Assembly.CreateQualifiedName(obj.GetType().Assembly.GetName().Name, obj.GetType().FullName);
                    var info = new ProjectRegisteredObjectInfo(obj.Id, obj.FullName,
                                                               obj.ObjectType, classTypeInLoadedAssembly, this);

                    registeredObjects.Add(obj.Id, info);
                    addObjectRegistrationEntry(info, AddRemoveAction.Add);
                    if (obj != this)
                    {
                        RequiresRepositorySave = true;
                    }
                }
                else
                {
                    var info = registeredObjects[obj.Id];
                }
                if (obj != this)
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Unregisters objects
        /// </summary>
        /// <param name="obj"></param>
        public void UnregisterObject(IObject obj)
        {
            // Removes by id, or, when the id is unknown, by a case-insensitive full-name match.
            // Only the id path sets RequiresRepositorySave, but both paths, and the no-match case,
            // mark the root Modified.
            lock (RegisterLock)
            {
                if (registeredObjects.ContainsKey(obj.Id))
                {
                    var info = registeredObjects[obj.Id];
                    registeredObjects.Remove(obj.Id);
                    addObjectRegistrationEntry(info, AddRemoveAction.Remove);
                    RequiresRepositorySave = true;
                }
                else
                {
                    // For some reason there are rare cases when the project's dictionary does not include the IObject.Id of the item. 
                    // There could be various operations that cause this, but usually we can get away with looking up the item by
                    // the FullName and removing it that way. 
                    var itemInfo = registeredObjects.Values.FirstOrDefault(info => string.Equals(info.ObjectFullName, obj.FullName, StringComparison.CurrentCultureIgnoreCase));
                    if (itemInfo != null)
                    {
                        registeredObjects.Remove(itemInfo.ObjectId);
                        addObjectRegistrationEntry(itemInfo, AddRemoveAction.Remove);
                    }
                }
                Modified = true;
            }
        }

        /// <summary>
        /// Updates the object's own entry first, so the newFullName check in
        /// updateAllRegisteredObjectsWithNewName skips it, and then rewrites the names of its
        /// descendants. Nothing changes for an unregistered id, but the root is still marked
        /// Modified.
        /// </summary>
        public void ChangeRegisteredObjectName(IObject obj)
        {
            lock (RegisterLock)
            {
                if (registeredObjects.ContainsKey(obj.Id))
                {
                    var info = registeredObjects[obj.Id];
                    var oldFullName = info.ObjectFullName;
                    info.ObjectFullName = obj.FullName;
                    updateAllRegisteredObjectsWithNewName(oldFullName, obj.FullName);
                    registeredObjects[obj.Id] = info;
                    addObjectRegistrationEntry(info, AddRemoveAction.Rename);
                    RequiresRepositorySave = true;
                }
                Modified = true;
            }
        }
        /// <summary>
        /// Re-keys an entry only when the object belongs to this root's repository and the old id
        /// is registered. It is logged as a Remove followed by an Add, so replaying the log in
        /// ApplyMergeInstructions re-keys the entry the same way.
        /// </summary>
        public void ChangeRegisteredObjectId(IObject obj, Guid oldId)
        {
            lock (RegisterLock)
            {
                if ((obj.Repository != null) && (obj.Repository.RootObject == this) && registeredObjects.ContainsKey(oldId))
                {
                    var info = registeredObjects[oldId];
                    registeredObjects.Remove(oldId);
                    addObjectRegistrationEntry(info, AddRemoveAction.Remove);
                    info.ObjectId = obj.Id;
                    registeredObjects.Add(obj.Id, info);
                    addObjectRegistrationEntry(info, AddRemoveAction.Add);
                }
                Modified = true;
            }
        }

        /// <summary>
        /// Matches the stored object type string exactly (ordinal, case-sensitive). Unlike the Type
        /// overload, it does not filter out ids that GetObjectById cannot resolve, so those come
        /// back as null elements.
        /// </summary>
        public IObject[] GetObjects(string objectType)
        {
            var results = new List<IObject>();
            lock (RegisterLock)
            {
                results.AddRange(from info in registeredObjects.Values
                                 where string.CompareOrdinal(info.ObjectType, objectType) == 0
                                 select GetObjectById(info.ObjectId));
            }
            var returnArray = new IObject[results.Count];
            results.CopyTo(returnArray, 0);
            return returnArray;
        }

        public IObject[] GetObjects(Type classType)
        {
            return GetObjects(classType, new Type[] { }, null);
        }

        /// <summary>
        /// Each stored class name is resolved with Type.GetType, and entries whose type cannot be
        /// loaded are skipped. A type is kept when it derives from or implements classType and none
        /// of excludedTypes is assignable from it. After that the live object must resolve, and the
        /// callback, if given, must return false. For example, with classType IExecutable and
        /// excludedTypes holding one subtype, objects of that subtype and its descendants are left
        /// out.
        /// </summary>
        public IObject[] GetObjects(Type classType, Type[] excludedTypes, TypeExclusionDeterminatorCallback excludedTypeCallback)
        {
            var results = new List<IObject>();
            lock (RegisterLock)
            {
                foreach (var info in registeredObjects.Values)
                {
                    Type itemClassType = Type.GetType(info.ObjectClassType);
                    if (itemClassType == null)
                    {
                        continue;
                    }
                    if (classType.IsAssignableFrom(itemClassType))
                    {
                        var includeClass = true;
                        if (excludedTypes != null)
                        {
                            foreach (var type in excludedTypes)
                            {
                                includeClass = !type.IsAssignableFrom(itemClassType);
                                if (!includeClass)
                                {
                                    break;
                                }
                            }
                        }
                        if (includeClass)
                        {
                            var item = GetObjectById(info.ObjectId);
                            if (item != null)
                            {
                                if (excludedTypeCallback != null)
                                {
                                    includeClass = !excludedTypeCallback(item);
                                }
                                if (includeClass)
                                {
                                    results.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            var returnArray = new IObject[results.Count];
            results.CopyTo(returnArray, 0);
            return returnArray;
        }

        public IObject GetObjectById(Guid id)
        {
            return GetObjectById<IObject>(id);
        }

        /// <summary>
        /// Resolves through the object browser by the registered full name rather than by id. It
        /// returns null when the id is not registered, the name does not resolve, or the object is
        /// not a T.
        /// </summary>
        public T GetObjectById<T>(Guid id) where T : class, IObject
        {
            IObject result = null;
            lock (RegisterLock)
            {
                if (registeredObjects.ContainsKey(id))
                {
                    var info = registeredObjects[id];
                    result = ServiceManager.ObjectBrowserService.GetObject(info.ObjectFullName);
                }
            }
            return result as T;
        }

        public string GetObjectNameById(Guid id)
        {
            var result = string.Empty;
            lock (RegisterLock)
            {
                if (registeredObjects.ContainsKey(id))
                {
                    result = registeredObjects[id].ObjectFullName;
                }
            }
            return result;
        }

        public string RepositoryFilePath
        {
            get { return repositoryFilePath; }
            set { repositoryFilePath = value; }
        }

        /// <summary>
        /// Reports registration only; it does not check that the object can still be resolved.
        /// </summary>
        public bool ObjectExists(Guid id)
        {
            lock (RegisterLock)
            {
                return registeredObjects.ContainsKey(id);
            }
        }

        /// <summary>
        /// Reads true when the flag is set, when the project file does not exist (File.Exists
        /// returns false for a null or empty path, so a project with no file always reads true), or
        /// when the object is Modified. The setter is ignored during deserialization or when the
        /// raw flag is unchanged. It updates the Save item on the UI thread using this combined
        /// value.
        /// </summary>
        public bool RequiresRepositorySave
        {
            get { return this.requiresRepositorySave || !System.IO.File.Exists(projectFile.SourceFilePath) || this.Modified; }
            set
            {
                if (!Deserializing && value != requiresRepositorySave)
                {
                    requiresRepositorySave = value;
                    if (saveProject != null)
                    {
                        UIThread.Execute(state => saveProject.Enabled = RequiresRepositorySave, null);
                    }
                }
            }
        }

        #endregion Object Registration

        /// <summary>
        /// Loaded once per process and shared by every root; if the lookup yields -1 it is tried
        /// again on the next read.
        /// </summary>
        public static int RootImageIndex
        {
            get
            {
                if (rootImageIndex == -1)
                {
                    rootImageIndex = getImageIndex("root.png");
                }
                return rootImageIndex;
            }
        }

        public static string RootObjectType
        {
            get { return "root"; }
        }

        public bool IsUnloading
        {
            get { return isUnloading; }
            set { isUnloading = value; }
        }

        /// <summary>
        /// NOT THE SAME AS NEW WORKFLOW BUTTON (tbNewWorkflow) AS DONE BY THE USER.
        /// 
        /// Will return starting workflow if exists, otherwise it will
        /// create a Starting Workflow and place it on the ROOT Repository
        /// </summary>
        /// <value>The starting workflow.</value>
        public IWorkflow CreateNewStartingWorkflow()
        {
            if (startingWorkflow == null)
            {
                startingWorkflow = ServiceManager.ObjectBrowserService.CreateWorkflow();
                startingWorkflowId = startingWorkflow.Id;
                startingWorkflow.Parent = this;
                AnalyticsServiceHelper.Track("Workflow Created");
            }
            return startingWorkflow;
        }

        /// <summary>
        /// NOT THE SAME AS NEW WORKFLOW BUTTON (tbNewWorkflow) AS DONE BY THE USER.
        /// 
        /// Will return starting workflow if exists, otherwise it will
        /// create a Starting Workflow and place it on the ROOT Repository
        /// </summary>
        /// <value>The starting workflow.</value>
        public IWorkflow GetStartingWorkflow()
        {
            if (startingWorkflow == null)
            {
                if (startingWorkflowId == Guid.Empty)
                {
                    startingWorkflow = ServiceManager.ObjectBrowserService.CreateWorkflow();
                    startingWorkflowId = startingWorkflow.Id;
                    startingWorkflow.Parent = this;
                    AnalyticsServiceHelper.Track("Workflow Created");
                }
                else
                {
                    startingWorkflow = ServiceManager.ObjectBrowserService.GetObject<IWorkflow>(startingWorkflowId);
                    var index = Children.IndexOf(startingWorkflow);
                    if (index != -1 && index < Children.Count - 1)
                    {
                        Children.ReorderChildren(index, Children.Count - 1);
                    }
                }

            }
            return startingWorkflow;
        }

        public Guid StartingWorkflowId
        {
            get { return startingWorkflowId; }
        }

        /// <summary>
        /// Iterates a snapshot of the registry so that dead entries can be removed by
        /// removeBadObject during the loop. It stops at the first object being edited outside.
        /// Executables whose state has the ReadyToDisconnect flag are ignored.
        /// </summary>
        public bool HasObjectBeingEditedOutside
        {
            get
            {
                bool objectEdited = false;
                foreach (var objectInfo in registeredObjects.Values.ToList())
                {
                    var obj = GetObjectById(objectInfo.ObjectId);
                    if (obj == null)
                    {
                        removeBadObject(objectInfo);
                    }
                    else
                    {
                        if (obj.IsBeingEditedOutside)
                        {
                            if (obj is IExecutable && ((IExecutable)obj).ExecutionState.HasFlag(ExecutionState.ReadyToDisconnect))
                            {
                                /*
                                 * A locked results will have the flag set to indicate that it should be ignored.
                                 * Right now, locked results are the only objects with a ReadyToDisconnect flag.
                                 */ 
                                continue;
                            }
                            objectEdited = true;
                            break;
                        }
                    }
                }
                return objectEdited;
            }
        }

        /// <summary>
        /// Removes every key that maps to this exact info and logs an error for each. The removal
        /// is not recorded in the registration log, so it does not show up in merge instructions.
        /// </summary>
        private void removeBadObject(ProjectRegisteredObjectInfo info)
        {
            if (info != null)
            {
                lock (RegisterLock)
                {
                    if (registeredObjects.ContainsValue(info))
                    {
                        foreach (var key in registeredObjects.Keys.ToList())
                        {
                            if (registeredObjects[key] == info)
                            {
                                LoggingServiceProxy.Error("Removing dead object registration from project: Object name: " + info.ObjectFullName, null);
                                registeredObjects.Remove(key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same snapshot and dead-entry cleanup as HasObjectBeingEditedOutside, then
        /// clears the outside-edit flag on every object that resolves.
        /// </summary>
        public void ClearOutsideEdits()
        {
            foreach (var objectInfo in registeredObjects.Values.ToList())
            {
                var obj = GetObjectById(objectInfo.ObjectId);
                if (obj == null)
                {
                    removeBadObject(objectInfo);
                }
                else
                {
                    if (obj.IsBeingEditedOutside)
                    {
                        obj.IsBeingEditedOutside = false;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: executables are checked first, so an object that is both executable and
        /// one of the later types goes under the root workflow. Without a repository, or when no
        /// case matches, the root itself is the candidate parent.
        /// </summary>
        public IObject GetParentCandidate(IObject sourceObject)
        {
            IObject parent = this;

            if (Repository != null)
            {
                if (sourceObject is IExecutable)
                {
                    parent = Repository.RootWorkflow;
                }
                else if (sourceObject is IWorksheet || sourceObject is IWorkbook || sourceObject is FolderObject)
                {
                    parent = Repository.GetDataFolderObject();
                }
                else if (sourceObject is BlobObject)
                {
                    parent = Repository.GetDocumentsFolder();
                }
                else if (sourceObject is ShortcutObject)
                {
                    parent = Repository.GetShortcutFolder();

                }
                else if (sourceObject is TextObject)
                {
                    parent = Repository.GetCodeFolderObject();
                }
            }
            return parent;
        }

        #endregion methods

        #region private methods

        /// <summary>
        /// Image names are relative to the embedded resource prefix, so "root.png" becomes
        /// Galrilin.Phoenix.Core.Images.root.png in this assembly.
        /// </summary>
        private static int getImageIndex(string imageName)
        {
            return ResourceUtils.GetImageFromResource(typeof(ProjectRootObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        /// <summary>
        /// Menu and item ids are prefixed with the root's Id so they differ between loaded
        /// projects. The save item starts enabled according to RequiresRepositorySave and is kept
        /// in sync by that property's setter afterwards. Close uses Ctrl+R.
        /// </summary>
        private IMenu buildMenu()
        {
            menu = ServiceManager.PresentationService.CreateMenu(Id + "menu");

            saveProject = menu.NewMenuItem(Id + "saveProjectMenuItem",
                                         ResourceStringHelper.GetObjectsCommonResourceString("save.project.menu.item.text"),
                                         getImageIndex("saveProject.png"), -1000, saveProjectMenuClick);

            menu.AddMenuItem(saveProject);

            saveProject.Enabled = RequiresRepositorySave;

            saveProjectAs = menu.NewMenuItem(Id + "saveProjectMenuItemAs",
                                             ResourceStringHelper.GetObjectsCommonResourceString("save.project.as.menu.item.text"),
                                             -1, -999, saveProjectAsMenuClick);
            menu.AddMenuItem(saveProjectAs);

            closeProject = menu.NewMenuItem(Id + "closeProjectMenuItem",
                                            ResourceStringHelper.GetObjectsCommonResourceString("close.project.menu.item.text"),
                                            -1, -1001, closeProjectMenuClick);
            closeProject.Shortcut = Keys.R | Keys.Control;
            menu.AddMenuItem(closeProject);

            return menu;
        }

        /// <summary>
        /// Refuses while the project is executing. Otherwise it forces the save flag on so the Save
        /// item stays accurate, then delegates the save to the object browser.
        /// </summary>
        private void saveProjectMenuClick(object sender, EventArgs e)
        {
            if (ServiceManager.ObjectBrowserService.IsProjectExecuting())
            {
                displayCannotSaveCloseMessage();
                return;
            }
            RequiresRepositorySave = true;
            ServiceManager.ObjectBrowserService.SaveProject(Repository);
        }

        /// <summary>
        /// If Project is Executing cannot save or close project
        /// </summary>
        private void displayCannotSaveCloseMessage()
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                ServiceManager.PresentationService.DisplayMessage(ResourceString.FromLiteral("Cannot save, close, open or create a project while executing."), ResourceString.FromLiteral("Save Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same execution guard as Save, then hands Save As to the object browser.
        /// </summary>
        private void saveProjectAsMenuClick(object sender, EventArgs e)
        {
            if (ServiceManager.ObjectBrowserService.IsProjectExecuting())
            {
                displayCannotSaveCloseMessage();
                return;
            }
            ServiceManager.ObjectBrowserService.SaveProjectAs(Repository);
        }

        /// <summary>
        /// Closes the active project (if there is one)
        /// </summary>
        private void closeProjectMenuClick(object sender, EventArgs e)
        {
            Close();
            ServiceManager.ObjectBrowserService.SelectedObject = ServiceManager.ObjectBrowserService.GetLoadedRepositories().FirstOrDefault()?.RootObject;
        }

        /// <summary>
        /// Performs all close operations without regard to what the selected object was
        /// </summary>
        public void Close()
        {
            if (checkForExecution() && doRepositorySave())
            {
                closeAllMdiObjects();
                ServiceManager.ObjectBrowserService.UnloadProject(this);
                UIUtils.PostMainApplicationStatusMessage("Ready");
            }
        }

        /// <summary>
        /// Returns false if an execution is active for the project
        /// </summary>
        private bool checkForExecution()
        {
            var result = true;
            if (ServiceManager.ObjectBrowserService.IsAnythingExecuting(Repository))
            {
                if (ServiceManager.IsPresentationServiceAvailable)
                {
                    ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetObjectsCommonResourceString("project.file.save.while.executing.message"),
                                                                           ResourceStringHelper.GetObjectsCommonResourceString("project.save.error.caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Shows the user a dialog box informing them that they have unsaved changes to the project
        /// If the user answers yes to the save changes, the save is done and the function
        /// returns true, otherwise it returns false.
        /// </summary>
        private bool doRepositorySave()
        {
            var result = true;
            if (ServiceManager.IsPresentationServiceAvailable && RequiresRepositorySave)
            {
                var dialogResult = ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetObjectsCommonResourceString("close.project.requires.save.message", DisplayCaption),
                                                                                      ResourceStringHelper.GetObjectsCommonResourceString("close.project.requires.save.caption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (HasProjectFileAssociation)
                    {
                        FullSave(true, true);
                    }
                    else
                    {
                        if (ServiceManager.ObjectBrowserService.GetRepositorySaveLocation(Repository))
                        {
                            FullSave(true, true);
                        }
                        else
                        {
                            dialogResult = ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetObjectsCommonResourceString("close.project.no.save.warning.message"),
                                                                                              ResourceStringHelper.GetObjectsCommonResourceString("close.project.no.save.warning.caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dialogResult == DialogResult.No)
                            {
                                result = false;
                            }
                        }
                    }
                }
                else if (dialogResult == DialogResult.No)
                {
                    dialogResult = ServiceManager.PresentationService.DisplayMessage(ResourceStringHelper.GetObjectsCommonResourceString("close.project.no.save.warning.message"),
                                                                                      ResourceStringHelper.GetObjectsCommonResourceString("close.project.no.save.warning.caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dialogResult == DialogResult.No)
                    {
                        result = false;
                    }
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Closes all MDI objects in a repository
        /// </summary>
        private void closeAllMdiObjects()
        {
            if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
            {
                var objects = ServiceManager.PresentationService.MdiDisplayManager.GetDisplayedObjects();
                ServiceManager.PresentationService.MdiDisplayManager.SuspendRebuildingWindowsMenu();
                foreach (var obj in objects)
                {
                    var item = obj as IObject;
                    if (item != null && item.IsDescendentOf(this))
                    {
                        ServiceManager.PresentationService.MdiDisplayManager.HideObject(item);
                    }
                    else
                    {
                        var result = obj as IResult;
                        if (result != null && result.Executable != null)
                        {
                            if (result.Executable.IsDescendentOf(this))
                            {
                                ServiceManager.PresentationService.MdiDisplayManager.HideObject(result);
                            }
                        }
                    }
                }
                ServiceManager.PresentationService.MdiDisplayManager.ResumeRebuildingWindowsMenu();
            }
        }

        /// <summary>
        /// Performs generic initialization that needs to be done in the various constructors
        /// </summary>
        private void initialize()
        {
            if (!Deserializing)
            {
                projectFile = new ProjectFileSource();
                RegisterObject(this);
            }
        }

        /// <summary>
        /// Updates all the registered obejcts so that they contain the new name
        /// </summary>
        /// <param name="oldFullName"></param>
        /// <param name="newFullName"></param>
        private void updateAllRegisteredObjectsWithNewName(string oldFullName, string newFullName)
        {
            lock (RegisterLock)
            {
                foreach (var key in registeredObjects.Keys)
                {
                    var info = registeredObjects[key];
                    if (info.ObjectFullName != newFullName &&
                        info.ObjectFullName.ToLower().StartsWith(oldFullName.ToLower()))
                    {
                        var tempName = info.ObjectFullName.Remove(0, oldFullName.Length);
                        if (tempName.StartsWith("."))
                        {
                            info.ObjectFullName = newFullName + tempName;
                            addObjectRegistrationEntry(info, AddRemoveAction.Rename);
                            Modified = true;
                        }
                    }
                }
            }
        }

        #region Object Registration Tracking
        /// <summary>
        /// Calls nest: each Start increments the depth and ensures the log exists, and the log is
        /// discarded only when matching Stop calls bring the depth back to zero.
        /// </summary>
        public void StartRegistrationLogging()
        {
            lock (RegisterLock)
            {
                addRemoveLoggingCount++;
                createObjectRegistrationLog();
            }
        }

        public void StopRegistrationLogging()
        {
            lock (RegisterLock)
            {
                addRemoveLoggingCount--;
                clearObjectRegistrationLog();
            }
        }

        /// <summary>
        /// Never returns null; a read-only view of the live log, or an empty collection when
        /// logging is off.
        /// </summary>
        public ReadOnlyCollection<ObjectTrackingLogEntry> GetObjectEntryLog()
        {
            return objectRegistrationLog?.AsReadOnly() ?? new List<ObjectTrackingLogEntry>().AsReadOnly();
        }

        public bool HasMergeInstructions
        {
            get
            {
                return objectRegistrationLog != null && objectRegistrationLog.Count > 0;
            }
        }

        /// <summary>
        /// Returns null when nothing has been logged, so callers must check HasMergeInstructions or
        /// handle null.
        /// </summary>
        public MergeInstructions GetMergeInstructions()
        {
            MergeInstructions instructions = null;
            if (HasMergeInstructions)
            {
                instructions = new MergeInstructions();
                instructions.ObjectRegistrationUpdates.AddRange(GetObjectEntryLog());
            }
            return instructions;
        }

        /// <summary>
        /// Replays logged entries in order under the lock. Add uses Dictionary.Add, which throws if
        /// the id is already present. Remove and Rename skip ids that are not registered. An
        /// unknown action throws, leaving earlier entries applied. The replay itself is not logged
        /// again. Afterwards the associated result job, if any, is taken off the waiting list.
        /// </summary>
        public void ApplyMergeInstructions(MergeInstructions instructions)
        {
            lock (RegisterLock)
            {
                RequiresRepositorySave = true;
                foreach (var entry in instructions.ObjectRegistrationUpdates)
                {
                    switch (entry.Action)
                    {
                        case AddRemoveAction.Add:
                            {
                                var info = new ProjectRegisteredObjectInfo(entry.ObjectInfo.ObjectId, entry.ObjectInfo.ObjectFullName, entry.ObjectInfo.ObjectType,
                                                                           entry.ObjectInfo.ObjectClassType, this);
                                registeredObjects.Add(entry.ObjectInfo.ObjectId, info);
                                break;
                            }
                        case AddRemoveAction.Remove:
                            {
                                if (registeredObjects.ContainsKey(entry.ObjectInfo.ObjectId))
                                {
                                    registeredObjects.Remove(entry.ObjectInfo.ObjectId);
                                }
                                break;
                            }
                        case AddRemoveAction.Rename:
                            {
                                if (registeredObjects.ContainsKey(entry.ObjectInfo.ObjectId))
                                {
                                    registeredObjects[entry.ObjectInfo.ObjectId].ObjectFullName = entry.ObjectInfo.ObjectFullName;
                                }
                                break;
                            }
                        default:
                            throw new ArgumentException("Unsupported action " + entry.Action);
                    }
                }
                if (instructions.ResultJob != null)
                {
                    RemoveWaitingJob(instructions.ResultJob);
                }

                Modified = true;
            }
        }

        /// <summary>
        /// Records only while the logging depth is positive, creating the list if the root was
        /// loaded with a positive depth.
        /// </summary>
        private void addObjectRegistrationEntry(ProjectRegisteredObjectInfo objectInfo, AddRemoveAction action)
        {
            lock (RegisterLock)
            {
                if (addRemoveLoggingCount > 0)
                {
                    createObjectRegistrationLog();
                    objectRegistrationLog.Add(new ObjectTrackingLogEntry(objectInfo, action));
                }
            }
        }

        /// <summary>
        /// Drops only the first logged entry for that id, so any later entries for the same id stay
        /// in the log.
        /// </summary>
        private void removeObjectRegistrationEntry(ProjectRegisteredObjectInfo objectInfo)
        {
            lock (RegisterLock)
            {
                if (addRemoveLoggingCount > 0)
                {
                    createObjectRegistrationLog();
                    for (int control = 0; control < objectRegistrationLog.Count; control++)
                    {
                        if (objectRegistrationLog[control].ObjectInfo.ObjectId == objectInfo.ObjectId)
                        {
                            objectRegistrationLog.RemoveAt(control);
                            return;
                        }
                    }
                }
            }
        }

        private void createObjectRegistrationLog()
        {
            lock (RegisterLock)
            {
                if (objectRegistrationLog == null)
                {
                    objectRegistrationLog = new List<ObjectTrackingLogEntry>();
                }
            }
        }

        private void clearObjectRegistrationLog()
        {
            lock (RegisterLock)
            {
                if (addRemoveLoggingCount == 0)
                {
                    objectRegistrationLog = null;
                }
            }
        }

        #endregion Object Registration Tracking

        #region Waiting Jobs


        private void fireJobListChange()
        {
            if (jobListChanged != null)
            {
                jobListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The backing delegate is not serialized, so subscribers must attach again after the root
        /// is loaded.
        /// </summary>
        public event EventHandler JobListChanged
        {
            add
            {
                jobListChanged += value;
            }
            remove
            {
                if (jobListChanged != null)
                {
                    jobListChanged -= value;
                }
            }
        }

        /// <summary>
        /// Stores a copy made by AsUpdateCopy rather than the job passed in. For local executable
        /// scheduling, when job management is available, the copy is stamped with the primary
        /// server's machine name. Listeners are notified only when a job is added, but the root is
        /// marked Modified either way.
        /// </summary>
        public void AddWaitingJob(IJob job)
        {
            createWaitingJobsCollection();
            if (!waitingJobs.Contains(job))
            {
                // The following call creates a non-job management server job and packs it into the .hdbx file.
                var jobToStore = job.AsUpdateCopy();
                
                // If this job needs to be run locally, it can receive jobs.
                if (job.ProcessType == ExecutionProcessType.ExecutableScheduling &&
                    ServiceManager.IsJobManagementServiceAvailable)
                {
                    jobToStore.ReceivedMachineName = ServiceManager.JobManagementService.GetServerConfiguration().PrimaryServer.MachineName;
                }

                waitingJobs.Add(jobToStore);
                fireJobListChange();
            }
            Modified = true;
        }

        /// <summary>
        /// Returns null when no waiting job has the id.
        /// </summary>
        public IJob GetWaitingJob(Guid jobId)
        {
            createWaitingJobsCollection();
            return waitingJobs.FirstOrDefault(job => job.Id == jobId);
        }

        /// <summary>
        /// Before removal, the job's starting executable, found in this project, is set back to
        /// Ready. Listeners are notified only if the job was in the list, but the root is marked
        /// Modified even when nothing was removed.
        /// </summary>
        public void RemoveWaitingJob(IJob job)
        {
            if (waitingJobs != null && waitingJobs.Contains(job))
            {
                if (job != null)
                {
                    var exe = ServiceManager.ObjectBrowserService.GetObject<IExecutable>(job.StartingExecutableId, this);
                    if (exe != null)
                    {
                        exe.ExecutionState = ExecutionState.Ready;
                    }
                }
                waitingJobs.Remove(job);
                fireJobListChange();
            }
            Modified = true;
        }

        /// <summary>
        /// Always returns a read-only view, creating the list first if needed, so callers never see
        /// null.
        /// </summary>
        public ReadOnlyCollection<IJob> WaitingJobs
        {
            get
            {
                createWaitingJobsCollection();
                return waitingJobs.AsReadOnly();
            }
        }

        private void createWaitingJobsCollection()
        {
            if (waitingJobs == null)
            {
                waitingJobs = new List<IJob>();
            }
        }

        #endregion Waiting Jobs

        #endregion private methods
    }
}
