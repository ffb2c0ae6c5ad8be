using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;

using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Translators;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.UI;

using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.Help;

using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Eventing;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Configuration.Templates;
using Galrilin.Phoenix.Core.Workflow.Decision;
using Merge = Galrilin.Phoenix.Core.Workflow.Merge;

namespace Galrilin.Phoenix.Core.Objects
{
	#region Enumerators

	/// <summary>
	/// JobProcessing is the alternative to Normal and pairs with JobProcessingSandboxDirectory. The
	/// Mode property picks which of the two values the service runs under.
	/// </summary>
	public enum ObjectBrowserServiceMode { Normal, JobProcessing };
	
	#endregion

	#region Event Arguments

	#region Objects

	/// <summary>
	/// Central service contract for projects (repositories) and the objects in them. It covers
	/// loading, saving, packaging, zipping, merging, lookup, copy and move, registration of types
	/// and menus, and change notifications. Because it also extends IObjectNavigator, the selection
	/// and history members belong to the same instance.
	/// </summary>
	public interface IObjectBrowserService : IService, IObjectNavigator
	{
		event ObjectAddedEventHandler ObjectAdded;
		event ObjectRemovingEventHandler ObjectRemoving;
		event ObjectRemovedEventHandler ObjectRemoved;
		event ObjectNameChangedEventHandler ObjectNameChanged;
		/// <summary>
		/// Reuses the name-changed delegate, so a single handler can serve both name and caption
		/// changes. For this event the old value in the arguments comes from
		/// NotifyOfObjectDisplayCaptionChange's oldDisplayCaption.
		/// </summary>
		event ObjectNameChangedEventHandler ObjectDisplayCaptionChanged;
		event ObjectEventHandler ObjectVisibleChanged;
		event EventHandler<ObjectEventArgs> ObjectReadOnlyChanged;
		event ObjectEventHandler ObjectIconChanged;
		event ObjectSelectionChangingEventHandler ObjectSelectionChanging;
		event ObjectEventHandler ObjectSelectionChanged;
		event EventHandler<ReloadingRepositoryEventArgs> ReloadingRepository;
		event ObjectSelectionChangingEventHandler SelectedResultChanging;
        event WorksheetPreferencesChangedEventHandler WorksheetPreferencesChanged;
		event ObjectEventHandler SelectedResultChanged;
		event ObjectEventHandler ObjectCreatedFromMenu;
		event ObjectMovedEventHandler ObjectMoved;
		event ObjectReorderedEventHandler ObjectReordered;

		event ObjectInfoAddedEventHandler SourceObjectAdded;
		/// <summary>
		/// The removed events use the same delegate type as the added ones.
		/// ObjectInfoAddedEventHandler and ObjectInfoRemovedEventHandler have identical signatures,
		/// so one handler method can subscribe to all four source and dependent events.
		/// </summary>
		event ObjectInfoAddedEventHandler SourceObjectRemoved;
		event ObjectInfoAddedEventHandler DependentObjectAdded;
		event ObjectInfoAddedEventHandler DependentObjectRemoved;

        /// <summary>
        /// Each time the browser service loads a repository,
        /// this event is fired
        /// </summary>
        event RepositoryLoadedEventHandler RepositoryLoaded;

        /// <summary>
        /// Repository unloaded event
        /// </summary>
        event EventHandler<RepositoryUnloadedEventArgs> RepositoryUnloaded;

        /// <summary>
        /// Raised when when a repository is starting to unload
        /// </summary>
        event EventHandler<RepositoryUnloadingEventArgs> RepositoryUnloading;

        /// <summary>
        /// Raised when repositories are starting to unload
        /// </summary>
        event EventHandler<RepositoriesUnloadingEventArgs> RepositoriesUnloading;

        /// <summary>
        /// Raised immediately before a project is saved
        /// </summary>
        event ObjectEventHandler BeforeProjectSave;

		/// <summary>
		/// Each time the browser service creates a repository,
		/// this event is fired
		/// </summary>
		event RepositoryCreatedEventHandler RepositoryCreated;

		/// <summary>
		/// Each time the browser service creates a repository from menu,
		/// this event is fired
		/// </summary>
		event RepositoryCreatedEventHandler RepositoryCreatedFromMenu;

		/// <summary>
		/// Executable type registered event
		/// </summary>
        event EventHandler<ExecutableObjectInformationEventArgs> ExecutableObjectTypeRegistered;

        /// <summary>
        /// Raised when an object is rekeyed
        /// </summary>
        event EventHandler<ObjectRekeyedEventArgs> ObjectRekeyed;

        /// <summary>
        /// Raised when a project is rekeyed
        /// </summary>
        event EventHandler<ObjectRekeyedEventArgs> ProjectRekeyed;

        /// <summary>
        /// Raised when rescue begins after attempting to load a project
        /// </summary>
        event EventHandler<RescuingRepositoryEventArgs> RescuingRepository;

		event EventHandler<ObjectEventArgs> ObjectDeserialized;

        /// <summary>
        /// Raised after an executable begins executing asynchronously
        /// </summary>
        event EventHandler<ExecutableEventArgs> ExecutableAsynchronousExecutionStarted;

		/// <summary>
		/// Raised after an executable completes executing asynchronously
		/// </summary>
		event EventHandler<ExecutableEventArgs> ExecutableAsynchronousExecutionCompleted;

        /// <summary>
        /// Raised after an executable has been prepared for preview
        /// </summary>
        event EventHandler<ExecutableEventArgs> ExecutablePreviewPrepared;

        /// <summary>
        /// Raised after an executable completes execution
        /// </summary>
        event EventHandler<ExecutableEventArgs> ExecutableExecutionCompleted;

        /// <summary>
        /// Raised after an executable begins execution
        /// </summary>
        event EventHandler<ExecutableEventArgs> ExecutableExecutionStarted;

        void NotifyOfObjectAdded(IObject obj);
		void NotifyOfObjectRemoved(IObject obj);
		/// <summary>
		/// Unlike the other NotifyOf methods this one returns a bool, so the caller learns an
		/// outcome before removal proceeds. Call it before NotifyOfObjectRemoved, to match the
		/// ObjectRemoving/ObjectRemoved event order.
		/// </summary>
		bool NotifyOfObjectRemoving(IObject obj);
		/// <summary>
		/// oldFullName is the full name from before the rename, in the
		/// objName:parentObjName:parentRepositoryName form that GetNameFromFullName accepts. The
		/// object itself already carries the new name.
		/// </summary>
		void NotifyOfObjectNameChange(IObject obj, string oldFullName);
		void NotifyOfObjectDisplayCaptionChange(IObject obj, string oldDisplayCaption);
        /// <summary>
        /// oldId is the Guid the object had before rekeying. Lookups by the old id should be
        /// updated from it, because GetObject(Guid) will find the object only under its new id.
        /// </summary>
        void NotifyOfObjectRekeyed(IObject obj, Guid oldId);
        void NotifyOfObjectIconChange(IObject obj);
        void NotifyOfObjectVisibleChange(IObject obj);
        void NotifyOfObjectReadOnlyChange(IObject obj);
		/// <summary>
		/// Returns a bool and receives both the new and the old selection, so the outcome is known
		/// before NotifyOfObjectSelectionChanged, which receives only the new object.
		/// </summary>
		bool NotifyOfObjectSelectionChanging(IObject newObject, IObject oldObject);
		void NotifyOfObjectSelectionChanged(IObject newObject);
		void NotifyOfSelectedResultChanged(IObject obj);
		/// <summary>
		/// Returns a bool before the change, like NotifyOfObjectSelectionChanging. Call it ahead of
		/// NotifyOfSelectedResultChanged.
		/// </summary>
		bool NotifyOfSelectedResultChanging(IObject value);
        
        /// <summary>
        /// Each time an item is created via the "create child object" menu in system browser
        /// this event is called
        /// </summary>
        void NotifyOfObjectCreatedFromMenu(IObject obj);

		/// <summary>
		/// Each time an item is created from repository menu in system browser
		/// this event is called
		/// </summary>
		void NotifyOfRepositoryCreatedFromMenu(IObject obj);
		/// <summary>
		/// Both indices are passed so listeners can move their own copy of the child list. For
		/// example, oldIndex 0 and newIndex 2 moves the first child to third place.
		/// </summary>
		void NotifyOfObjectReordered(IObject obj, int oldIndex, int newIndex);
		/// <summary>
		/// oldParent is the parent from before the move, since obj already reports its new parent.
		/// </summary>
		void NotifyOfObjectMoved(IObject obj, IObject oldParent);

		/// <summary>
		/// The ObjectInfo argument describes the linked source or dependent object, while obj is
		/// the object whose links changed. These four methods back the four ObjectInfo events
		/// above.
		/// </summary>
		void NotifyOfSourceObjectAdded(ObjectInfo sourceObjectInfo, IObject obj);
		void NotifyOfSourceObjectRemoved(ObjectInfo sourceObjectInfo, IObject obj);
		void NotifyOfDependentObjectAdded(ObjectInfo dependentObjectInfo, IObject obj);
		void NotifyOfDependentObjectRemoved(ObjectInfo dependentObjectInfo, IObject obj);

		/// <summary>
		/// Backs the ObjectDeserialized event and receives the object just rebuilt from storage.
		/// </summary>
		void NotifyOfObjectDeserialized(IObject deserializedObject);

        /// <summary>
        /// Notifies the browser that an executable has began executing asynchrously
        /// </summary>
        void NotifyExecutableAsynchronousExecutionStarted(IExecutable executable);

        /// <summary>
        /// Notifies the browser that an executable has completed executing asynchrously
        /// </summary>
        void NotifyExecutableAsynchronousExecutionCompleted(IExecutable executable);

        /// <summary>
        /// Notifies the browser that an executable has begun execution
        /// </summary>
        void NotifyExecutableExecutionStarted(IExecutable executable);

        /// <summary>
        /// Notifies the browser that an executable has completed execution
        /// </summary>
        void NotifyExecutableExecutionCompleted(IExecutable executable);

        /// <summary>
        /// Notifies the browser that an executable has been prepared for preview
        /// </summary>
        void NotifyExecutablePreviewPrepared(IExecutable executable);

		/// <summary>
		/// Registers an object while it is still being deserialized, for use before deserialization
		/// of the repository completes.
		/// </summary>
		void RegisterDeserializingObjectReference(IObject deserializingObject);

		/// <summary>
		/// Creators are registered against a Type. CreateResultForObjectType wraps resultObject in
		/// an IResult whose owner is the given executable.
		/// </summary>
		void RegisterResultCreatorForObjectType(IResultTypeCreator creator, Type objectType);
		void UnregisterResultCreatorForObjectType(IResultTypeCreator creator, Type objectType);
		/// <summary>
		/// The name is a ResourceString rather than plain text, so it goes through the same
		/// localized resource path as other captions.
		/// </summary>
		IResult CreateResultForObjectType(object resultObject, ResourceString name, IExecutable owner);
	
		/// <summary>
        /// Sets the type of repository that is created by Create New Project.
        /// 
        /// This type must implement IRepository.
		/// </summary>
		Type RepositoryType { get; set; }

		/// <summary>
		/// Restores RepositoryType to the default. Use it after a temporary override so that
		/// CreateNewRepository builds the standard project type again.
		/// </summary>
		void SetDefaultRepositoryType();

        /// <summary>
        /// Creates a new repository with default information
        /// </summary>
		IObject CreateNewRepository();

        /// <summary>
        /// Creates a new repository/project
        /// </summary>
        /// <param name="repositoryName">The name of the repository to create</param>
        /// <param name="repositoryDirectory">The directory of the repository to create</param>
		IObject CreateNewRepository(string repositoryName, string repositoryDirectory);

        /// <summary>
        /// Creates a new repository/project
        /// </summary>
        /// <param name="repositoryName">The name of the repository to create</param>
        /// <param name="repositoryDirectory">The directory of the repository to create</param>
        /// <param name="rootType">the type of object the project will use</param>
        IObject CreateNewRepository(string repositoryName, string repositoryDirectory, Type rootType);

        /// <summary>
        /// Loads a repository based on the repository file path
        /// </summary>
        /// <param name="repositoryPath">The path to the repository</param>
		IObject LoadRepository(string repositoryPath);

		/// <summary>
		/// Loads a repository based on the repository file name
		///  new repository location: C:\Documents and Settings\<user>\Application Data\Quavevel\Phoenix\Examples
		/// If it cannot be found, it will try the repository directory
		/// </summary>
		/// <param name="repositoryName">The name of the repository</param>
		IObject LoadRepositoryByName(string repositoryName);

		/// <summary>
		/// Unloads a repository.
		/// Note that this calls RepositoryUnloadingcheck with the deleteProject
		/// flag set false.
		/// </summary>
		/// <param name="obj">The repository to unload. Must be a repository or null.</param>
		/// <returns>True if the repository or project can be unloaded; false otherwise</returns>
		bool UnloadRepository(IObject obj);

		/// <summary>
		/// Unloads a repository.
		/// </summary>
		/// <param name="obj">The repository to unload. Must be the repository or null.</param>
		/// <param name="deleteProject">Determines if the project should be deleted</param>
		/// <returns>True if the repository or project can be unloaded; false otherwise</returns>
		bool UnloadRepository(IObject obj, bool deleteProject);

        /// <summary>
		/// Unloads a repository.
		/// </summary>
		/// <param name="obj">The repository to unload. Must be the repository or null.</param>
		/// <param name="deleteProject">Determines if the project should be deleted</param>
        /// <param name="fireUnloadingEvent">Determines if the RepositoryUnloading event should be fired</param>
		/// <returns>True if the repository or project can be unloaded; false otherwise</returns>
        bool UnloadRepository(IObject obj, bool deleteProject, bool fireUnloadingEvent);

		/// <summary>
		/// Unloads a project.
		/// Note that this calls RepositoryUnloadingcheck with the deleteProject
		/// flag set false.
		/// </summary>
		/// <param name="obj">The project to unload.Must be the repository or null.</param>
		/// <returns>True if the repository or project can be unloaded; false otherwise</returns>
		bool UnloadProject(IObject obj);

        /// <summary>
        /// Returns a compressed version of the repository as a stream
        /// </summary>
        /// <param name="repositoryFilePath">The path to the repository file</param>
        Stream ZipRepository(string repositoryFilePath);

        /// <summary>
        /// Returns a compressed version of the specified repository as a stream
        /// </summary>
        /// <param name="repository">The repository</param>
        Stream ZipRepository(IRepository repository);

        /// <summary>
        /// Saves the repository as a zip file on disk
        /// </summary>
        /// <param name="repositoryFilePath">The path to the repository file</param>
        /// <param name="zipLocation">The path to the new zip file</param>
        void ZipRepository(string repositoryFilePath, string zipLocation);

        /// <summary>
        /// Saves the repository as a zip file on disk
        /// </summary>
        /// <param name="repository">The repository</param>
        /// <param name="zipLocation">The path to the new zip file</param>
        void ZipRepository(IRepository repository, string zipLocation);

        /// <summary>
        /// Saves the repository as a zip file on disk
        /// </summary>
        /// <param name="repository">The repository</param>
        /// <param name="zipLocation">The path to the new zip file</param>
        /// <param name="numberOfTry">How many times to try. 0 would mean indefinately.</param>
        /// <returns>True if the file was zippped successfully; false otherwise</returns>
        bool ZipRepository(IRepository repository, string zipLocation, int numberOfTry); //0 means indefinetly

        /// <summary>
        /// Decompress a repository's zip file into a specified location on disk
        /// </summary>
        /// <param name="stream">The stream representing zipped content</param>
        /// <returns>The path of the first file</returns>
        string UnzipRepository(Stream stream);

        /// <summary>
        /// Decompress a repository's zip file into a specified location on disk
        /// </summary>
        /// <param name="fileName">The location of the zipfile</param>
        /// <returns>First path in zipfile</returns>
        string UnzipRepository(string fileName);

        /// <summary>
        /// This method merges two projects together and stores the output in a new project
        /// </summary>
        /// <param name="sourceProjectFile">Source project file</param>
        /// <param name="destinationProjectFile">Destination project file</param>
        /// <param name="objectIds">list of ids of the objects selected by the user to merged into destination project</param>
        /// <param name="keepOutputProjectOpen">If true, keep the merged project open once merging is complete</param>
        void MergeProjects(string sourceProjectFile, string destinationProjectFile, IList<Guid> objectIds, bool keepOutputProjectOpen);


        /// <summary>
        /// This method merges two projects together and stores the output in a new project
        /// </summary>
        /// <param name="sourceProjectFile">Source project file</param>
        /// <param name="destinationProjectFile">Destination project file</param>
        /// <param name="outputProjectFile">Output project file</param>
        /// <param name="objectIds">list of ids of the objects selected by the user to merged into destination project</param>
        /// <param name="keepOutputProjectOpen">If true, keep the merged project open once merging is complete</param>
        void MergeProjects(string sourceProjectFile, string destinationProjectFile, string outputProjectFile, IList<Guid> objectIds, bool keepOutputProjectOpen);

        /// <summary>
        /// This method merges two projects together and stores the output in a new project
        /// </summary>
        /// <param name="sourceProjectFile"> Source project file</param>
        /// <param name="destinationProjectFile">Destination project file</param>
        /// <param name="keepOutputProjectOpen">If true, keep the merged project open once merging is complete</param>
        void MergeProjects(string sourceProjectFile, string destinationProjectFile, bool keepOutputProjectOpen);

        /// <summary>
        /// This method merges two projects together and stores the output in a new project
        /// </summary>
        /// <param name="sourceProjectFile"> Source project file</param>
        /// <param name="destinationProjectFile">Destination project file</param>
        /// <param name="outputProjectFile">Output project file</param>
        /// <param name="keepOutputProjectOpen">If true, keep the merged project open once merging is complete</param>
        void MergeProjects(string sourceProjectFile, string destinationProjectFile, string outputProjectFile, bool keepOutputProjectOpen);

        /// <summary>
        /// Given a MergeInstructions object, will save the instructionsXML as part of the given Repository
        /// WARNING: Should not be used to store the MergeInstructions object as part of the Repository, call
        ///          SaveMergeInstructions(repository) after instructions are set and before zipping the repository
        /// </summary>
        /// <param name="repository">The repository that the merge instructions will be applied to</param>
        /// <param name="instructions">The instructions for merging objects for the given repository</param>
        /// <returns>True if the save was successful, false otherwise</returns>
        bool SaveMergeInstructions(IRepository repository, MergeInstructions instructions);

        /// <summary>
        /// After setting the Repository's MergeInstructions via IRepository.SetMergeInstructions(MergeInstructions instructions)
        /// call this method to persist the MergeInstructions to the Repository.
        /// 
        /// Has to be a separate step (MergeInstructions, then SaveMergeInstructions(Repository)) because all IObjects are serializable
        ///     serializing a MergeInstructions object causes unexpected behavior.
        /// </summary>
        /// <param name="repository">The repository that the merge instructions will be applied to</param>
        /// <returns>True if the save was successful, false otherwise</returns>
        bool SaveMergeInstructions(IRepository repository);

        /// <summary>
        /// Attempts to open the XML located in Repository's root folder as a MergeInstructions object.
        /// </summary>
        /// <param name="repository">The objects repository.</param>
        /// <returns>
        /// Returns the object located in the objects repository.
        /// </returns>
        MergeInstructions LoadInstructions(IRepository repository);

        /// <summary>
        /// Calls LoadInstructions(repository) after opening a non-Zipped objectRepository file.
        /// </summary>
        /// <param name="projectFile">The objectRepository file location.</param>
        /// <returns>Returns the object located in the objects repository,
        /// regardless if the file is zipped or not.</returns>
        MergeInstructions GetMergeInstructionsFromProject(string projectFile);

        /// <summary>
        /// forceReload set to true bypasses any previously loaded defaults and reads them again.
        /// </summary>
        IDefaultTemplates GetDefaultTemplates(bool forceReload);
   
        /// <summary>
        /// Handles the open project click event
        /// </summary>
        void openProjectClick(object sender, EventArgs e);

		/// <summary>
		/// Opens a project
		/// 
		/// </summary>
		/// <returns>True if the project was opened, false otherwise</returns>
		bool OpenProject(object sender, EventArgs e); 

        /// <summary>
        /// Saves the current project as a new project, the old project is left untouched and the current project is 
        /// not referenced in any way to the new project.
        /// </summary>
        /// <returns>True if the project was saved</returns>
        bool SaveProjectAs(IRepository repository);

		/// <summary>
        /// Saves the current project, the new project is saved in the
        /// same directory and file as the old project
        /// </summary>
        /// <returns>True if the project was saved</returns>
        bool SaveProject(IRepository repository);		

		///<summary>
		/// Saves a backup version of the project. If IObjectBrowserService.BackupProjectSaveLocationDirectory
		/// is set, the backup is saved there; otherwise a local Backup folder is created and the backup is
		/// saved there.
		///</summary>
		void SaveProjectBackup(IRepository repository);

		/// <summary>
		/// Gets or sets the flag that determines if a project backup is saved
		/// whenever an object within the project is executed
		/// </summary>
		bool AutoBackupOnExecution { get; set; }

		/// <summary>
		/// Receives a status text about the project save.
		/// </summary>
		void UpdateProjectSaveStatus(string status);

		/// <summary>
		/// Returns a repository name derived from baseName. baseRepository is passed alongside it.
		/// </summary>
		string GetNextRepositoryName(IRepository baseRepository, string baseName);

        /// <summary>
        /// Gets all the loaded repositories.  This is not the same as RepositoryCount
        /// </summary>
		IList<IRepository> GetLoadedRepositories();

        /// <summary>
        /// Gets the number of repositories that have been loaded
        /// </summary>
        int RepositoryCount { get; }

        /// <summary>
        /// Indexer by position. RepositoryCount is the count of loaded repositories;
        /// GetLoadedRepositories returns the list itself.
        /// </summary>
        IObject this[int index] { get; }
		/// <summary>
		/// numberOfItems sets how many entries of the backward navigation history are returned.
		/// </summary>
		IList<IObject> GetBackwardsHistoryList(int numberOfItems);
		IObject GetObject(string name);
		/// <summary>
		/// Typed overloads constrain T to a class implementing IObject, so callers can get the
		/// object as T without casting. The same pattern repeats for the Guid and ObjectIdentifier
		/// lookups and for CopyObject.
		/// </summary>
		T GetObject<T>(string name) where T : class, IObject;

		IObject GetObject(Guid id);
		T GetObject<T>(Guid id) where T : class, IObject;

		/// <summary>
		/// ownerObject narrows the Guid lookup to the context of that object.
		/// </summary>
		IObject GetObject(Guid id, IObject ownerObject);
		T GetObject<T>(Guid id, IObject ownerObject) where T : class,IObject;

		IObject GetObject(ObjectIdentifier id);
		T GetObject<T>(ObjectIdentifier id) where T : class,IObject;

		/// <summary>
		/// Overloads search either a whole repository or the scope of a referenceObject. Exclusion
		/// is given either as a fixed Type[] or as a callback that decides per type.
		/// </summary>
		IObject[] GetObjects(string objectType, IRepository repository);
		IObject[] GetObjects(string objectType, IObject referenceObject);
		IObject[] GetObjects(Type classType, IRepository repository);
		IObject[] GetObjects(Type classType, IObject referenceObject);
		IObject[] GetObjects(Type classType, IRepository repository, Type[] excludedTypes);
		IObject[] GetObjects(Type classType, IObject referenceObject, Type[] excludedTypes);
		IObject[] GetObjects(Type classType, IRepository repository, TypeExclusionDeterminatorCallback excludedTypeCallback);
		IObject[] GetObjects(Type classType, IObject referenceObject, TypeExclusionDeterminatorCallback excludedTypeCallback);

		/// <summary>
		/// The returned name is the full name, as with IRepository.GetObjectNameById.
		/// </summary>
		string GetObjectNameById(Guid id);
		string GetObjectNameById(Guid id, IObject ownerObject);
		/// <summary>
		/// Existence can be checked by name, by instance or by Guid. The Guid and IRepository
		/// overload limits the check to a single repository.
		/// </summary>
		bool ObjectExists(string objectName);
		bool ObjectExists(IObject obj);
		bool ObjectExists(Guid id);

        /// <summary>
        /// Determines if an object exists in a repository given its Id
        /// </summary>
        /// <param name="id">the object id</param>
        /// <param name="repository">the repository to look in</param>
        /// <returns>True if the object exists; false otherwise</returns>
		bool ObjectExists(Guid id, IRepository repository);

        /// <summary>
        /// Determines if a repository exists or has been loaded based on the repository name
        /// </summary>
        /// <param name="repositoryName">The name of the repository</param>
        /// <returns>True if the repository exists; false otherwise</returns>
		bool RepositoryExists(string repositoryName);

        /// <summary>
        /// Determines if a repository exists or has been loaded based on the repository Id
        /// </summary>
        /// <param name="id">The id of the repository</param>
        /// <returns>True if the repository exists; false otherwise</returns>
		bool RepositoryExists(Guid id);

		/// <summary>
		/// delayDeserializationComplete set to true holds back the deserialization-complete step,
		/// so the caller can finish loading related objects first.
		/// </summary>
		IObject LoadObject(string objectName, bool delayDeserializationComplete);

        /// <summary>
        /// When true, saving includes objects that have no pending modification.
        /// </summary>
        bool SaveUnmodifiedObjects { get; set; }

		/// <summary>
		/// force and showProgressBar are optional refinements of the one-argument save.
		/// </summary>
		void SaveObject(IObject obj);
		void SaveObject(IObject obj, bool force);
		void SaveObject(IObject obj, bool force, bool showProgressBar);
		void DeleteObject(IObject obj);
		
		/// <summary>
		/// Lock and unlock the copy cache in pairs. Balance every Lock with an Unlock, including on
		/// failure paths.
		/// </summary>
		void LockObjectBrowserCopyCache();
		void UnlockObjectBrowserCopyCache();
		/// <summary>
		/// Adds an object to the copy cache, and UpdateObjectInCopyCache refreshes its entry there.
		/// </summary>
		void AddObjectToCopyCache(IObject obj);
		void UpdateObjectInCopyCache(IObject obj);

		/// <summary>
		/// Overloads differ by newParent and by isPartOfTemplate. With neither argument, the copy's
		/// placement and template handling are left to the implementation.
		/// </summary>
		IObject CopyObject(IObject sourceObject);

		T CopyObject<T>(IObject sourceObject) where T : class,IObject;

		IObject CopyObject(IObject sourceObject, bool isPartOfTemplate);
		T CopyObject<T>(IObject sourceObject, bool isPartOfTemplate) where T : class,IObject;
		IObject CopyObject(IObject sourceObject, IObject newParent);
		T CopyObject<T>(IObject sourceObject, IObject newParent) where T : class,IObject;
		IObject CopyObject(IObject sourceObject, IObject newParent, bool isPartOfTemplate);
		T CopyObject<T>(IObject sourceObject, IObject newParent, bool isPartOfTemplate) where T : class,IObject;

		/// <summary>
		/// forceDelete chooses forced deletion. The name-based overloads find the object by its
		/// name.
		/// </summary>
		void DeleteObject(IObject obj, bool forceDelete);
		void DeleteObject(string objectName);
		void DeleteObject(string objectName, bool forceDelete);
		void MoveObject(IObject obj, IObject newParent);
		/// <summary>
		/// index gives the position among the new parent's children. The two-argument overload
		/// leaves the position to the implementation.
		/// </summary>
		void MoveObject(IObject obj, IObject newParent, int index);
		/// <summary>
		/// Returns the child index for parent. IRepository.ChildIndexFileName names the file used
		/// for child indices.
		/// </summary>
		IChildObjectIndex CreateChildObjectIndex(IObject parent);
        /// <summary>
        /// Returns the repository that holds obj.
        /// </summary>
        IRepository GetRepositoryForObject(IObject obj);

        /// <summary>
        /// Determines if a repository is already loaded or not
        /// </summary>
        /// <param name="repositoryId">The Id of the repository</param>
        /// <returns>True if it is loaded; false otherwise</returns>
        bool IsRepositoryLoaded(Guid repositoryId);

        /// <summary>
        /// oldName is passed because obj already carries its new name when this is called.
        /// </summary>
        void SaveObjectWithNewName(IObject obj, string oldName);
        /// <summary>
        /// Saves obj under newParent.
        /// </summary>
        void SaveObjectUnderNewParent(IObject obj, IObject newParent);

        #region Allowed children

        /// <summary>
        /// Overloads without parentObjectType register a child type without naming a parent type.
        /// groupName and groupIndex group entries in the creatable-children menu, and
        /// parentPaletteName defaults to null.
        /// </summary>
        void RegisterAllowedChildType(Type childType, bool creatable, ResourceString caption, int imageIndex);
        void RegisterAllowedChildType(Type childType, bool creatable, ResourceString caption, int imageIndex, string groupName, int groupIndex);
        void RegisterAllowedChildType(string parentObjectType, Type actualParentObjectType, Type childType, bool creatable, ResourceString caption, int imageIndex);
        void RegisterAllowedChildType(string parentObjectType, Type actualParentObjectType, Type childType, bool creatable, ResourceString caption, int imageIndex, string groupName, int groupIndex, string parentPaletteName = null);
        /// <summary>
        /// The one-argument overload removes childType by type alone. The two-argument overload
        /// removes it only for parentObjectType.
        /// </summary>
        void UnregisterAllowedChildType(Type childType);
        void UnregisterAllowedChildType(string parentObjectType, Type childType);

        #endregion

        #region Library Folders

        /// <summary>
        /// Indicates which classes can go in the library of the system browser
        /// i.e. the type of folder stored in the library
        /// </summary>
        void RegisterLibraryFolderType(Type folderType);

        /// <summary>
        /// Unregisters a library folder type
        /// </summary>
        void UnregisterLibraryFolderType(Type folderType);
        #endregion Library Folders 

        /// <summary>
        /// Registers old assembly/old type name to be replaced by a new Type object
        /// during the deserialization process
        /// </summary>
        void RegisterTypeDeserializationChange(string oldAssemblyName, string oldTypeName, System.Type newType);

        /// <summary>
        /// Unregisters old assembly/old type name pair from deserialization change process
        /// </summary>
        void UnregisterTypeDeserializationChange(string oldAssemblyName, string oldTypeName);

        /// <summary>
        /// Returns a menu that contains all the creatable children
        /// for an object type
        /// </summary>
        /// <param name="parentObj">object whose creatable children's menu to be retrieved</param>
        /// <returns>menu</returns>
        IMenu GetCreatableChildrenMenu(IObject parentObj);

        /// <summary>
        /// Gets a stream for a streamable object
        /// </summary>
        /// <returns>The stream</returns>
        System.IO.Stream GetStreamForObject(IStreamableObject obj);

        /// <summary>
        /// Gets a new name for a child under the specified parent
        /// </summary>
        /// <param name="objectToRename">The object that will be renamed</param>
        /// <param name="parentObject">The new parent object</param>
        /// <param name="baseName">The base name of the object to resolve</param>
        string GetNewName(IObject objectToRename, IObject parentObject, string baseName);
        /// <summary>
        /// Gets a new display caption for a child under the specified parent
        /// </summary>
        /// <param name="objectToRename">The object that will be renamed</param>
        /// <param name="parentObject">The new parent object</param>
        /// <param name="baseDisplayCaption">The base name of the display caption to resolve</param>
        string GetNewDisplayCaption(IObject objectToRename, IObject parentObject, string baseDisplayCaption);

        /// <summary>
        /// Returns a valid name by removing invalid characters in the specified name
        /// </summary>
        /// <param name="baseName">The base name of the object to resolve</param>
        /// <returns>A more valid name</returns>
        string GetValidName(string baseName);

        /// <summary>
        /// Gets the name of the object from a fully qualified name
        /// </summary>
        /// <param name="fullName">The full name (in form of objName:parentObjName:parentRepositoryName)</param>
        /// <returns>The name of the object</returns>
        string GetNameFromFullName(string fullName);

        /// <summary>
        /// Gets the menu for a type of object
        /// </summary>
        /// <param name="objectType">The type of object that you are getting the menu for</param>
        /// <returns>Returns a menu for the object in particular</returns>
        IMenu GetObjectMenu(Type objectType);

        /// <summary>
        /// Gets the menu for an object
        /// </summary>
        /// <param name="obj">The obj to get the menu for</param>
        /// <returns>Returns a menu for the object</returns>
        IMenu GetObjectMenu(object obj);

        /// <summary>
        /// Registers an object menu for a particular class type
        /// </summary>
        /// <param name="objectType">The type of object that is being registered</param>
        /// <param name="menu">The menu to use for the object</param>
        void RegisterObjectMenu(Type objectType, IMenu menu);

		/// <summary>
		/// Sets the edit menu to be displayed when the selected object changes. Note that the menus are used in two different ways:
		/// 1) Results menu - There is one edit menu registered per results type. This is because results will implement their
		/// own IEditMenu delegates.
		/// 2) Other objects - GetEditUIMenu should be used in these cases because each object could want a different set
		/// of menu callbacks from the browser service depending on the state of the object.
		/// </summary>
		/// <param name="menu">The edit menu to install for the current object</param>
		void RegisterEditMenu(IEditMenu menu);

		/// <summary>
        /// Updates "Edit" menus. Specifically, it informs "Edit" menus about
        /// the current delegate, so that menu items can be enabled/disabled as needed.
        /// </summary>
        void UpdateEditMenus(IEditMenuDelegate d);

        /// <summary>
        /// Unregisters an object menu for a particular class type
        /// </summary>
        /// <param name="objectType">The type of object that is being unregistered</param>
        /// <param name="menu">The menu to unregister for the object type</param>
        void UnregisterObjectMenu(Type objectType, IMenu menu);

        #region Operational Objects

		/// <summary>
		/// Registers an object as an operational object
		/// </summary>
		void RegisterOperationalObjectType(OperationalObjectInformation operationalObjectInfo);

        /// <summary>
        /// Unregisters an operational object type
        /// </summary>
        void UnregisterOperationalObjectType(string objectType);

        /// <summary>
        /// Returns an array of registered operational objects
        /// </summary>
        OperationalObjectInformation[] GetOperationalObjectInformation();

        /// <summary>
        /// Gets the registered information for an operational object type
        /// </summary>
        /// <param name="type">The class type of the operational object</param>
		OperationalObjectInformation GetOperationalObjectInformation(Type type);

        /// <summary>
        /// Gets the registered information for an operational object type
        /// </summary>
        /// <param name="objectType">The type of the operational object as a string</param>
		OperationalObjectInformation GetOperationalObjectInformation(string objectType);
		
        #endregion

        #region Workflow Objects

        /// <summary>
        /// Factory methods for workflow nodes. Decision and source-selection merge points accept
        /// either an evaluator Type or an evaluator instance.
        /// </summary>
        IWorkflow CreateWorkflow();

        IDecisionPoint CreateDecisionPoint(Type evaluatorType);

        IDecisionPoint CreateDecisionPoint(IDecisionPointEvaluator evaluator);

        ICodeDecisionPoint CreateCodeDecisionPoint();

        /// <summary>
        /// Merge.IMergePoint points to the Workflow.Merge namespace alias, which keeps these names
        /// apart from the project-merge MergeInstructions members.
        /// </summary>
        Merge.IMergePoint CreateExecutionMergePoint();

        Merge.IMergePoint CreateSourceSelectionMergePoint(Type evaluatorType);

        Merge.IMergePoint CreateSourceSelectionMergePoint(Merge.IMergePointEvaluator evaluator);

        Merge.ICodeMergePoint CreateCodeSourceSelectionMergePoint();

        #endregion

        #region Executable Objects

        /// <summary>
        /// Returns the root parent allowed for objects of interfaceType within the given
        /// repository.
        /// </summary>
        IObject GetRootParentAllowedForType(Type interfaceType, IRepository repository);

		/// <summary>
		/// Creates a new executable given an existing executable in a repository.
		/// This method will not copy all of the properties of the executable. The
		/// following properties are affected:
        /// 1) OwnerRepository is set to the new repository
        /// 2) PackageInfo is reset with the new object id
		/// </summary>
		IExecutable CreateObjectInstance(IExecutable executableTemplate);

		/// <summary>
		/// Creates a new executable given an existing executable in a repository.
		/// This method will not copy all of the properties of the executable. The
		/// following properties are affected:
		/// 1) OwnerRepository is set to the new repository
		/// 2) PackageInfo is reset with the new object id
		/// </summary>
		/// <param name="executableTemplate">The executable template instance to clone</param>
		/// <param name="newParent">The new parent object for the newly created object instance. If this is
        /// null then the repository is assumed to be the template's new parent.</param>
		IExecutable CreateObjectInstance(IExecutable executableTemplate, IObject newParent);

        /// <summary>
        /// Creates a new executable given a type
        /// </summary>
        /// <param name="executableType">The Type of the executable to create</param>
		IExecutable CreateObjectInstance(Type executableType);

		/// <summary>
		/// Executable types are registered with an information object. They are unregistered and
		/// looked up by a type-name string, and they can also be looked up by Type.
		/// </summary>
		void RegisterExecutableObjectType(ExecutableObjectInformation executableObjectInfo);

        void UnregisterExecutableObjectType(string objectType);

		ExecutableObjectInformation[] GetExecutableObjectInformation();
		
        ExecutableObjectInformation GetExecutableObjectInformation(Type type);

        ExecutableObjectInformation GetExecutableObjectInformation(string objectType);

        /// <summary>
        /// Scoped to a single repository, while IsProjectExecuting takes no repository.
        /// </summary>
        bool IsAnythingExecuting(IRepository repository);

        /// <summary>
        /// Every lock obtained here should be passed back to ReleaseExecutionLock once it is no
        /// longer needed.
        /// </summary>
        IExecutionLock GetExecutionLock(IExecutable executable);

        void ReleaseExecutionLock(IExecutionLock executionLock);

        /// <summary>
        /// Returns a bool that callers can check before running an executable.
        /// </summary>
        bool CanExecute(IExecutable executable);

        bool IsProjectExecuting();

        ///<summary>
        /// Creates an executable template file from an existing executable file
        ///</summary>
        void CreateTemplate(IExecutable executable, Stream outputStream);

        ///<summary>
        /// Creates an executable template file from an existing executable file
        ///</summary>
        void CreateTemplate(IExecutable executable, string file);

        ///<summary>
        /// Creates an executable template file from an existing executable file
        ///</summary>
        void CreateTemplate(IExecutable executable, string file, bool overwrite);

        /// <summary>
        /// The generic overloads return the created executable typed as T, constrained to class and
        /// IExecutable. The source is either a stream or a template file path, and the result is
        /// placed under parent.
        /// </summary>
        IExecutable CreateExecutableFromTemplate(Stream inputStream, IObject parent);

        IExecutable CreateExecutableFromTemplate(string templateFile, IObject parent);

        T CreateExecutableFromTemplate<T>(Stream inputStream, IObject parent) where T : class, IExecutable;

        T CreateExecutableFromTemplate<T>(string templateFile, IObject parent) where T : class, IExecutable;
        
        /// <summary>
        /// caption is passed with the object that identifies the repository to load the default
        /// template into.
        /// </summary>
        IExecutable LoadObjectFromDefaultTemplate(IObject objectForRepository, string caption);
        #endregion

        #region Import and Export

        /// <summary>
        /// All export settings come in through a single options object.
        /// </summary>
        void ExportObject(ObjectExportOptions options);

        IObject ImportObject(Stream inputStream);

		IObject ImportObject(Stream inputStream, IRepository repository);

        /// <summary>
        /// includeSupportObjects controls whether related support objects are imported too.
        /// objectParentId is the Guid of the parent to import under.
        /// </summary>
        IObject ImportObject(Stream inputStream, IRepository repository, bool includeSupportObjects, Guid objectParentId);
        #endregion

        #region begin 

        /// <summary>
        /// Gets or sets the object browser mode.
        /// ie. if the object browser is being used for job 
        ///     processing or as a real object browser
        /// </summary>
        ObjectBrowserServiceMode Mode { get; set; }

		/// <summary>
		/// Gets or sets the sandbox directory for job processing
		/// </summary>
		string JobProcessingSandboxDirectory { get; set; }

        /// <summary>
        /// Gets or sets the name of the repository directory
        /// </summary>
        string RepositoryDirectoryName { get; set; }

		/// <summary>
		/// This flag determines if the worksheet is supplied with a filter parameter
		/// </summary>
		bool UseWorksheetWithFilter { get; set; }

        /// <summary>
        /// Registers an object type with an interface type
        /// </summary>
        /// <param name="interfaceType">The interface type the object will be registered with</param>
        /// <param name="objectType">The object being registered</param>
		void RegisterObjectInterface(Type interfaceType, Type objectType);

        /// <summary>
        /// Unregisters an object type with an interface type
        /// </summary>
        /// <param name="interfaceType">The interface type the object will be unregistered with</param>
        /// <param name="objectType">The object being unregistered with the interface</param>
		void UnregisterObjectInterface(Type interfaceType, Type objectType);

        /// <summary>
        /// Creates an instance of an object that was previously registered
        /// to an interface
        /// </summary>
        /// <typeparam name="T">The interface object type to create</typeparam>
        /// <returns>An instance of a registered object for the given interface</returns>
        T CreateInterfaceInstance<T>() where T : class, IObject;

        /// <summary>
        /// Creates an instance of an object that was previously registered
        /// to an interface
        /// </summary>
        /// <param name="typeToCreate">The interface object type to create</param>
        /// <returns>An instance of a registered object for the given interface</returns>
        IObject CreateInterfaceInstance(Type typeToCreate);

        /// <summary>
        /// Checks if an interface type has been registered previously
        /// </summary>
        /// <param name="interfaceType">The interface type to check for</param>
        /// <returns>True if an interface type has been registered; false otherwise</returns>
        bool IsClassRegisteredForInterface(Type interfaceType);

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder under</param>
        /// <returns>The folder that was created</returns>
        FolderObject CreateFolder(IObject parent);

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder under</param>
        /// <param name="folderName">The folder name to create</param>
        /// <returns>The folder that was created</returns>
        FolderObject CreateFolder(IObject parent, string folderName);

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder in</param>
        /// <param name="folderName">The folder name to look for</param>
        /// <param name="create">A value indicating to create the folder if it is not found. 
        /// It will return null if create is false and the folder is not found.</param>
        /// <returns>A folder</returns>
        FolderObject GetFolder(IObject parent, string folderName, bool create);

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder under</param>
        /// <returns>The folder that was created</returns>
        T CreateFolder<T>(IObject parent) where T : FolderObject, new();

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder under</param>
        /// <param name="folderName">The folder name to create</param>
        /// <returns>The folder that was created</returns>
        T CreateFolder<T>(IObject parent, string folderName) where T : FolderObject, new();

        /// <summary>
        /// Creates a folder under a parent, if one doesn't already exist
        /// </summary>
        /// <param name="parent">The parent to create the folder in</param>
        /// <param name="folderName">The folder name to look for</param>
        /// <param name="create">A value indicating to create the folder if it is not found. 
        /// It will return null if create is false and the folder is not found.</param>
        /// <returns>The folder found, or null if the folder doesn't exist and
        /// create is set to false</returns>
        T GetFolder<T>(IObject parent, string folderName, bool create) where T : FolderObject, new();

        /// <summary>
        /// Gets the file extension for project package files
        /// </summary>
        /// <returns>The file extension used for project packing</returns>
        string GetPackageFileExtension();

        /// <summary>
        /// Gets the file extension for template files
        /// </summary>
        /// <returns>The file extension for an template</returns>
        string GetTemplateFileExtension();

        /// <summary>
        /// Gets an array of the possible template extensions
        /// </summary>
        string[] GetAllTemplateFileExtensions();

        /// <summary>
        /// Gets the project save location
        /// </summary>
        /// <returns>The project save location</returns>
        string GetProjectSaveLocation();

		/// <summary>
		/// Sets the project's save location
		/// </summary>
		/// <param name="path">The new project save location</param>
		/// <returns>True if the project save location has been set; false otherwise</returns>
		bool SetProjectSaveLocation(string path);

        /// <summary>
        /// Sets the project's load location
        /// </summary>
        /// <param name="path">The new project load location</param>
        /// <returns>True if the project load location has been set; false otherwise</returns>
        bool SetProjectLoadLocation(string path);

        /// <summary>
        /// Gets the default project save location
        /// </summary>
        string GetDefaultProjectSaveLocation { get; }

        /// <summary>
        /// Gets the backup project save location
        /// </summary>
		string GetBackupProjectSaveLocation();

        /// <summary>
        /// Sets the backup project save location
        /// </summary>
        /// <param name="path">The new location of where to save a project backup</param>
        /// <returns>True if the project save location has been set; false otherwise</returns>
		bool SetBackupProjectSaveLocation(string path);

        /// <summary>
        /// Gets the workflow template save location
        /// </summary>
        /// <returns>Gets the workflow template save location</returns>
		string GetWorkflowTemplateSaveLocation();

        /// <summary>
        /// Sets the workflow template save location
        /// </summary>
        /// <param name="path">The new location of where to save workflow templates</param>
        /// <returns>True if the workflow template save location has been set; false otherwise</returns>
		bool SetWorkflowTemplateSaveLocation(string path);

        /// <summary>
        /// Gets the user's use local time option
        /// </summary>
        /// <returns>Gets the user's use local time option</returns>
        bool GetUseLocalTime();

        /// <summary>
        /// Sets the user's use local time option
        /// </summary>
        /// <param name="useLocalTime">If True the browser will use local time throughout the application; Otherwise, it will use server time</param>
        /// <returns>True if the local time option has been set; false otherwise</returns>
        bool SetUseLocalTime(bool useLocalTime);

        /// <summary>
        /// Gets the validation report save location
        /// </summary>
        /// <returns>Gets the validation report save location</returns>
		string GetValidationReportSaveLocation();

        /// <summary>
        /// Sets the validation report save location
        /// </summary>
        /// <param name="path">The new location of where to save validation reports</param>
        /// <returns>True if the validation report save location has been set; false otherwise</returns>
		bool SetValidationReportSaveLocation(string path);

        /// <summary>
        /// Gets the example save location
        /// </summary>
        /// <returns>Gets the example save location</returns>
		string GetExampleSaveLocation();

        /// <summary>
        /// Sets the example save location
        /// </summary>
        /// <param name="path">The new location of where to save an example</param>
        bool SetExampleSaveLocation(string path);

		/// <summary>
		/// GetRepositorySaveLocation
		/// </summary>
		bool GetRepositorySaveLocation(IRepository repository);

        /// <summary>
        /// Gets the repository/project that the user has selected and saves it to a file
        /// </summary>
		string PackageRepository();

		/// <summary>
		/// Without a fileName these overloads return a string, while the fileName overloads return
		/// a bool.
		/// </summary>
		string PackageRepository(IRepository repository);

		bool PackageRepository(string fileName);

		bool PackageRepository(IRepository repository, string fileName);

		/// <summary>
		/// PackageRepository
		/// </summary>
        /// <param name="createRecentMenu">if createRecentMenu is false, then we will NOT
        /// call add file to recent menu</param>
		bool PackageRepository(IRepository repository, string fileName, bool showProgressBar, bool createRecentMenu = true);

        /// <summary>
        /// UpackagePackage with a Progress Bar.
        /// </summary>
        /// <returns> First object in loaded project </returns>
        IObject UnpackageRepositoryWithProgress(string file, bool invokedByMRU = false);

        ///<summary>
        /// UnpackageRepository with a progress bar for multiple files where we want to try to restore each other.
        /// </summary>
        void UnpackageRepositoryWithProgress(String[] files);

		/// <summary>
		/// The one-argument overload omits the renameIfNecessary and rekeyIfNecessary options of
		/// the three-argument form.
		/// </summary>
		IObject UnpackageRepository(string fileName);

		/// <summary>
		/// UnpackageRepository
		/// </summary>
		IObject UnpackageRepository(string fileName, bool renameIfNecessary, bool rekeyIfNecessary);

        /// <summary>
        /// get a root object based on a package file
        /// </summary>
        /// <param name="fileName">the package file name</param>
        /// <param name="id">id out parameter</param>
        /// <returns> root object file name (file name of the root package object) </returns>
        String GetRootObjectIdentificationFromPackage(String fileName, out Guid id);

        /// <summary>
        /// Upon package unpacking the incomplete jobs in the package
        /// will be saved to the repository.  This method will read the
        /// saved file name from the repository and return the jobs
        /// back to the caller.  This will be done if the unpackaged
        /// repository was not actively loaded into the object browser.
        /// </summary>
        List<IJob> GetWaitingJobsFromPackage(String projectFile);

        /// <summary>
        /// Names the job info file that GetWaitingJobsFromPackage reads from the repository.
        /// </summary>
        String GetJobInfoFileName();

        /// <summary>
        /// The manifest and assembly list are read straight from the package file, without loading
        /// the project.
        /// </summary>
        string GetAssemblyManifestFromPackage(string fileName);

        AssemblyList GetAssemblyListFromPackage(string fileName);

        /// <summary>
        /// Returns the compatibility verdict. projectVerion is an out parameter, so it is assigned
        /// on every return.
        /// </summary>
        bool IsPackageCompatibleWithCurrentVersion(string fileName, out Version projectVerion);

        /// <summary>
        /// Reads the application version recorded for the project file.
        /// </summary>
        Version GetApplicationVersionOfProject(string fileName);

        /// <summary>
        /// Each manifest has a content getter per repository and a matching fixed file-name getter.
        /// </summary>
        string GetObjectManifest(IRepository repository);

        string GetObjectManifestFileName();

        string GetAssemblyManifest(IRepository repository);

        string GetAssemblyManifestFileName();

        /// <summary>
        /// changeSelection controls whether the selection moves to the target executable.
        /// </summary>
        void SendResultToExecutable(IResult result, IExecutable executable, bool changeSelection);

        void SendObjectToExecutable(IObject obj, IExecutable executable, bool changeSelection);

        /// <summary>
        /// Gets or sets the format used for repositories.
        /// </summary>
        RepositoryFormatType RepositoryFormatType { get; set; }

        /// <summary>
        /// Zips the contents of a directory to a file
        /// </summary>
        /// <param name="directoryPath">The directory to zip</param>
        /// <param name="outputPath">The output path to store the zip file</param>
        void ZipDirectory(string directoryPath, string outputPath);

		/// <summary>
        /// Browser Manager
		/// </summary>
		 ISystemBrowserManager BrowserManager { get; }

		/// <summary>
		/// Determines if a serializable object is being saved
		/// </summary>
		bool ObjectIsBeingSaved(IObject obj);

        /// <summary>
        /// Getters for the extension and folder used by object settings files.
        /// </summary>
        string GetObjectSettingsExtension();

        string GetObjectSettingsSaveLocation();

		/// <summary>
		/// Counterpart of SetProjectLoadLocation.
		/// </summary>
		string GetProjectLoadLocation();

        /// <summary>
        /// Maps an executable type name to the path of its default template.
        /// </summary>
        void SetDefaultTemplate(string executableTypeName, string templatePath);

        /// <summary>
        /// The parameterless overload takes no paths. The other imports the given paths into the
        /// given repository.
        /// </summary>
        void ImportOldTemplates();

        void ImportOldTemplates(List<string> paths, IRepository repository);

        /// <summary>
        /// isDefault defaults to false. The result pairs the file with its object settings.
        /// </summary>
        FileObjectSettingsPair RenameObjectSettings(string fileName, string objectTypeName, string newName, bool isDefault = false);

		/// <summary>
		/// Returns the type of the default object if set for the specified type.
		/// This method presumes the default template has already been loaded from disk.
		/// </summary>
		Type GetObjectTypeFromDefaultTemplate(IObject objectForRepository, string caption);

        /// <summary>
        /// Folder locations for template documents.
        /// </summary>
        string GetWinNonlinTemplateDocumentsLocation();

        string GetNLMETemplateDocumentsDocumentsLocation();

        /// <summary>
        /// Returns recent projects as an array of strings from configuration.
        /// </summary>
        string[] GetRecentProjectsFromConfiguration();

        #endregion
    }
	#endregion

	#region Object capabilities

	/// <summary>
	/// Per-object capability checks that each answer whether a command applies to obj.
	/// </summary>
	public interface IObjectCapabilities
	{
        /// <summary>
        /// Determines if an object can do a context menu command
        /// </summary>
        /// <param name="obj">The object to check for if it has a context menu command</param>
        /// <returns>True if the object has context menu command; false otherwise</returns>
        bool IsContextMenuApplicable(IObject obj);
        
        /// <summary>
        /// Determines if an object supports the verify execute functionality
        /// </summary>
        /// <param name="obj">The object to check for verify execution capabilities</param>
        /// <returns>True if the object supports verify execution; false otherwise</returns>
        bool IsVerifyExecuteApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the verify functionality
        /// </summary>
        /// <param name="obj">The object to check for verify capabilities</param>
        /// <returns>True if the object supports verify; false otherwise</returns>
        bool IsVerifyApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the execute functionality
        /// </summary>
        /// <param name="obj">The object to check for execution capabilities</param>
        /// <returns>True if the object supports execute; false otherwise</returns>
        bool IsExecuteApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the lock/unlock workflow functionality
        /// </summary>
        /// <param name="obj">The object to check for lock/unlock workflow capabilities</param>
        /// <returns>True if the object supports lock/unlock workflow; false otherwise</returns>
        bool IsLockUnlockWorkflowApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the lock workflow functionality
        /// </summary>
        /// <param name="obj">The object to check for lock workflow capabilities</param>
        /// <returns>True if the object supports lock workflow; false otherwise</returns>
        bool IsLockWorkflowApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the unlock workflow functionality
        /// </summary>
        /// <param name="obj">The object to check for unlock workflow capabilities</param>
        /// <returns>True if the object supports unlock workflow; false otherwise</returns>
        bool IsUnlockWorkflowApplicable(IObject obj);
        
        /// <summary>
        /// Determines if an object supports the import settings functionality
        /// </summary>
        /// <param name="obj">The object to check for import capabilities</param>
        /// <returns>True if the object supports import; false otherwise</returns>
		bool IsImportObjectSettingsApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the load settings functionality
        /// </summary>
        /// <param name="obj">The object to check for loading capabilities (specifiying the settings to load)</param>
        /// <returns>True if the object supports loading; false otherwise</returns>
		bool IsLoadObjectSettingsApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the save settings functionality
        /// </summary>
        /// <param name="obj">The object to check for saving capabilities (specifiying the settings to save)</param>
        /// <returns>True if the object supports saving; false otherwise</returns>
        bool IsSaveObjectSettingsApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the load workflow template functionality
        /// </summary>
        /// <param name="obj">The object to check for loading workflow template capabilities</param>
        /// <returns>True if the object supports loading a workflow template; false otherwise</returns>
		bool IsLoadWorkflowTemplateApplicable(IObject obj);

        /// <summary>
        /// Determines if an object supports the save workflow template functionality
        /// </summary>
        /// <param name="obj">The object to check for saving workflow template capabilities</param>
        /// <returns>True if the object supports saving a workflow template; false otherwise</returns>
		bool IsSaveWorkflowTemplateApplicable(IObject obj);
	}

	#endregion

	#region Object Navigation

	/// <summary>
	/// Navigation state: the current selection, the selected result and back/forward history. Check
	/// CanNavigateBackwards or CanNavigateForwards before calling the matching Navigate method.
	/// </summary>
	public interface IObjectNavigator
	{
		/// <summary>
		/// Settable, unlike SelectedResult, which is read-only and changed through
		/// SetSelectedResult.
		/// </summary>
		IObject SelectedObject
		{
			get;
			set;
		}

		/// <summary>
		/// Executables are the object that require control over the result node that they control.
		/// The results provided by the Executable can be linked to the executable mechanically if
		/// this functions is called.
		/// Examples:
		/// 1)	The WinNonLin executable creates results in the object browser. Every time the
		/// executable runs, new results may be created. These results should be controlled by the
		/// executable. If user deletes the results from the object browser, the executable should
		/// be notified (and most likely reset). Also, if the same executable instance is run again
		/// after its results have been deleted, the same results node should be reinitialized.
		/// 2)	When an executable is being run and will create results, if the user has a preference
		/// to maintain their work area when the executable is run (e.g. my displays in PKPro),
		/// then any displays they had open should be switched to best possible match in the new
		/// results so that they can continue working while the calculations execute.
		/// </summary>
		void SelectExecutable(IExecutable executable, ExecutableSelectionMode selectionMode);

		IObject SelectedResult { get; }

        /// <summary>
        /// changeFocus controls whether input focus follows the new selected result.
        /// </summary>
        void SetSelectedResult(IObject value, bool changeFocus);

		/// <summary>
		/// Returns a bool that tells whether a history step was taken.
		/// </summary>
		bool NavigateBackwardsToObjectInHistory();

		bool NavigateForwardsToObjectInHistory();

		bool CanNavigateBackwards();

		bool CanNavigateForwards();
	}

	#endregion

	#region Object Source

	/// <summary>
	/// Implementers must also implement ISerializable, so the GetObjectData contract applies,
	/// including a serialization constructor for deserialization.
	/// </summary>
	public interface IObjectSource : IModifiable, System.Runtime.Serialization.ISerializable
	{
        /// <summary>
        /// Gets a value indicating if the object source is up-to-date
        /// </summary>
        [Information(typeof(IObjectSource), "Galrilin.Phoenix.Core.Objects.Messages", "source.is.current.name", "", TranslatorType = typeof(SourceStatusCheckResultTranslator))]
        SourceStatusCheckResult IsCurrent { get; }

        /// <summary>
        /// Refreshes the object's data from its source
        /// </summary>
		SourceRefreshResult RefreshFromSource();

        /// <summary>
        /// Gets the last date on the refresh
        /// </summary>
        [Information(typeof(IObjectSource), "Galrilin.Phoenix.Core.Objects.Messages", "last.refresh.name", "", TranslatorType = typeof(DateTimeTranslator), Format = "f")]
        DateTime LastRefreshDateTime { get; }

        /// <summary>
        /// If true, the source check will not run
        /// when the object is saved
        /// </summary>
        bool ExplicitStatusCheckRequired { get; }
    }
	#endregion

	#region Object State

	/// <summary>
	/// Tracks the active states of an object. Add defaults isBusy to true, so a state counts toward
	/// IsBusy unless the caller passes false.
	/// </summary>
	public interface IObjectStateManager
	{
        /// <summary>
        /// Adds a state
        /// </summary>
        /// <param name="task">The state to add</param>
        /// <param name="isBusy">A flag that indicates if the state
        /// will make an object busy (if true, false otherwise)</param>
		void Add(ObjectStateType task, bool isBusy = true);

        /// <summary>
        /// Removes a state
        /// </summary>
        /// <param name="type">The state to remove</param>
		void Remove(ObjectStateType type);

        /// <summary>
        /// Determines if there are any states that are busy
        /// </summary>
        /// <returns>True if an object state is busy; false otherwise</returns>
		bool IsBusy();

        /// <summary>
        /// Clears a state by its type
        /// </summary>
        /// <param name="type">The type of state to clear</param>
        void Clear(ObjectStateType type);

        /// <summary>
        /// Clears all states
        /// </summary>
        void Clear();
		
		/// <summary>
		/// The getter and setter for whether internal operations are allowed, per state type.
		/// </summary>
		bool AllowsInternalOperations(ObjectStateType state);
        void SetInternalOperationalsAllowedForState(ObjectStateType state, bool allow);

        /// <summary>
        /// Creates a copy of the object state management list
        /// </summary>
        /// <returns>A list of all the object states</returns>
        List<ObjectState> Copy();

    	/// <summary>
    	/// Replace takes a list in the shape that Copy returns, so a saved state list can be
    	/// restored later.
    	/// </summary>
    	void Replace(List<ObjectState> states);
		/// <summary>
		/// Returns a bool for whether a state of the given type is present.
		/// </summary>
		bool Exists(ObjectStateType type);
	}

	#endregion

	#region Serialization

	/// <summary>
	/// Combines IDisposable and ISerializable. Implementers must support disposal and the
	/// ISerializable pattern, and they filter fields through CanIncludeInSerializationStream.
	/// </summary>
	public interface ISerializableObject : IDisposable, System.Runtime.Serialization.ISerializable
	{
        /// <summary>
        /// Called by the serialization service to determine if a field is eligible to be serialized
        /// </summary>
        /// <param name="fieldInfo">The field to be serialized</param>
        /// <param name="context">The serialization context</param>
        /// <returns>True if the field can be serialized; false otherwise</returns>
		bool CanIncludeInSerializationStream(FieldInfo fieldInfo, StreamingContext context);

		/// <summary>
		/// This event is raised when the object is being disposed.
		/// </summary>
		event EventHandler ObjectDisposing;

		/// <summary>
		/// This event is raised when the object has been disposed.
		/// </summary>
		event EventHandler ObjectDisposed;
	}

	#endregion

	#region Object Surrogate

	/// <summary>
	/// Stands in for an object and hands back the real instance through GetObject.
	/// </summary>
	public interface IObjectSurrogate
	{
        /// <summary>
        /// Gets the object that this class represents
        /// </summary>
		IObject GetObject();
	}

	#endregion

	#region Rekeying

	/// <summary>
	/// Reports which properties are affected when ids are rekeyed.
	/// </summary>
	public interface IRekeyedPropertyProvider
	{
        /// <summary>
        /// Gets the information about properties affected by rekeying
        /// </summary>
		IEnumerable<RekeyedPropertyInformation> GetRekeyedPropertyInformation();
	}

	#endregion

	#region Repository

	/// <summary>
	/// A single loaded project database. It is IDisposable, so its resources stay held until it is
	/// disposed.
	/// </summary>
	public interface IRepository : IDisposable
	{
        /// <summary>
        /// Registers the object within the place in the browser database
        /// This method differs from DatabaseObject.AddObject() by the previous method
        /// taking care of resolving the parent and child
        /// </summary>
        /// <param name="obj">The object to register in the database</param>
		void RegisterObject(IObject obj);

        /// <summary>
        /// Remove object from its place in the browser database
        /// </summary>
        /// <param name="obj">The object to unregister in the database</param>
		void UnregisterObject(IObject obj);

        /// <summary>
        /// Updates the registration after an object's name has changed.
        /// </summary>
        void ChangeRegisteredObjectName(IObject obj);

        /// <summary>
        /// Returns an array of IObjects based on the object type as a string
        /// </summary>
        /// <param name="objectType">The object type (as a string) to retrieve</param>
        IObject[] GetObjects(string objectType);

        /// <summary>
        /// Returns an array of IObjects from a given type of object
        /// </summary>
        /// <param name="classType">The class type to retrieve</param>
        IObject[] GetObjects(Type classType);

        /// <summary>
        /// Returns an array of IObjects from a given type of object
        /// </summary>
        /// <param name="classType">The class type to retrieve</param>
        /// <param name="excludedTypes">A list of types that should be excluded from the result</param>
        IObject[] GetObjects(Type classType, Type[] excludedTypes);

        /// <summary>
        /// Returns an array of IObjects from a given type of object
        /// </summary>
        /// <param name="classType">The class type to retrieve</param>
        /// <param name="excludedTypeCallback">A callback to determine which type to exclude</param>
        IObject[] GetObjects(Type classType, TypeExclusionDeterminatorCallback excludedTypeCallback);

        /// <summary>
        /// Returns the object instance for a given unique id
        /// </summary>
        /// <param name="id">the unique id of the object</param>
        /// <returns>The object instance</returns>
		IObject GetObjectById(Guid id);

        /// <summary>
        /// Returns the full name of the object for the given id
        /// </summary>
        /// <param name="id">the unique id of the object</param>
        /// <returns>the full object name</returns>
		string GetObjectNameById(Guid id);

        /// <summary>
        /// Accessors for well-known child folders. The generic and Type overloads cover other
        /// FolderObject types.
        /// </summary>
        DataFolderObject GetDataFolderObject();

        CodeFolderObject GetCodeFolderObject();

		/// <summary>
		/// T is constrained to FolderObject.
		/// </summary>
		T GetChildFolderObject<T>() where T : FolderObject;

		FolderObject GetChildFolderObject(Type folderObjectType);

        DocumentsFolderObject GetDocumentsFolder();

        ShortcutFolderObject GetShortcutFolder();

        /// <summary>
        /// Returns the repository file containing the database
        /// </summary>
        /// <returns>The path to the repository</returns>
        string GetRepositoryFilePath();

        /// <summary>
        /// Gets the folder where the root object is located.
        /// </summary>
        string GetRepositoryFolderPath();

		/// <summary>
		/// Retrieves the object used as the base container
		/// for all other objects
		/// </summary>
		ProjectRootObject RootObject { get; }


        /// <summary>
        /// Retrieves the workflow used as the base citizen
        /// for all other workflows
        /// </summary>
	    IWorkflow RootWorkflow { get; }

        /// <summary>
        /// Determines the existence of an IObject based on its id
        /// </summary>
        /// <param name="id">The id of the item</param>
        /// <returns>True if the iobject exists; false otherwise</returns>
        bool ObjectExists(Guid id);

        /// <summary>
        /// Gets the file extension for the root object
        /// </summary>
		string RootObjectFileExtension { get; }

        /// <summary>
        /// Gets the file extension for an object
        /// </summary>
		string ObjectFileExtension { get; }

        /// <summary>
        /// Gets the file extension for a streamable object 
        /// </summary>
		string StreamableObjectFileExtension { get; }

        /// <summary>
        /// Gets the name of the child index file name
        /// </summary>
		string ChildIndexFileName { get; }

		/// <summary>
		/// Removes old files of the repository.
		/// </summary>
		void DeleteOldFiles();
	}

	#endregion

	#region Sorting

	/// <summary>
	/// Exposes the chosen sort variables as a string collection.
	/// </summary>
	public interface ISortVariableSupport
	{
        /// <summary>
        /// Gets the selected sort variables
        /// </summary>
		GenericCollection<string> SortVariableSelections { get; }
	}

	#endregion

	#region Streamable Object

	/// <summary>
	/// Objects whose data is loaded and saved through streams separately from the repository.
	/// Loaded reports whether Load has run.
	/// </summary>
	public interface IStreamableObject : IObject, IModifiable, IDisposable, IAuditable, IHelpInfoProvider
	{
        /// <summary>
        /// Reports whether the object is currently loaded.
        /// </summary>
        bool Loaded { get; }

        /// <summary>
        /// Load the object
        /// </summary>
        void Load();

        /// <summary>
        /// Load the object
        /// </summary>
        void Load(bool loadObjectNotInRepository);

        /// <summary>
        /// Load the object using a stream
        /// </summary>
        void Load(Stream stream);

        /// <summary>
        /// Load the object using a stream
        /// </summary>
        void Load(Stream stream, bool loadObjectNotInRepository);

        /// <summary>
        /// Determines if a streamable object requires steam to be saved
        /// </summary>
        bool RequiresStreamSave { get; }

        /// <summary>
        /// Save the object out to the specified stream
        /// </summary>
        /// <param name="stream">The stream to write to</param>
        void Save(Stream stream);

        /// <summary>
        /// Save the object out to the specified stream
        /// </summary>
        /// <param name="stream">The stream to write to</param>
        void Save(Stream stream, bool saveObjectNotInRepository);

        /// <summary>
        /// Unload the object (but don't save changes)
        /// </summary>
        void Unload();

        /// <summary>
        /// Unload the object
        /// </summary>
        /// <param name="doSave">If True, then any changes will be saved</param>
        void Unload(bool doSave);

        /// <summary>
        /// Raised during unloading.
        /// </summary>
        event EventHandler<ObjectUnloadingEventArgs> Unloading;

		/// <summary>
		/// Pair each BeginUnloadLock with EndUnloadLock, including on failure paths.
		/// </summary>
		void BeginUnloadLock();

		void EndUnloadLock();

        /// <summary>
        /// Determines if the last save serialized data
        /// NOTE: this is governed by the saveFlags value passed to IObject.Save(saveFlags)
        /// </summary>
        bool LastSaveSerializedData { get; }

        /// <summary>
        /// Reports whether a file path location is needed. SavePath stores the path after saving.
        /// </summary>
        bool RequiresFilePathLocation { get; }

        /// <summary>
        /// This method is called from the serializable object service after
        /// the save is complete.  It serves the purpose of storing off
        /// information that might be needed at load-time.
        /// </summary>
        void SavePath(string path);
	}

	#endregion

	#region System Browser

	/// <summary>
	/// A browser pane registered with ISystemBrowserManager. Id is the Guid that GetBrowser looks
	/// it up by, and CreateDisplayControl returns a Windows Forms Control.
	/// </summary>
	public interface ISystemBrowser
	{
		Guid Id { get; }
		ResourceString DisplayCaption { get; }
        int ImageIndex { get; }
        int SortIndex { get; }
        bool Enabled { get; set; }
		Control CreateDisplayControl();
		/// <summary>
		/// Reports whether more than one instance of this browser may exist.
		/// </summary>
		bool SupportsMultipleInstances { get; }
	}

	/// <summary>
	/// Registry of ISystemBrowser instances, keyed for lookup by each browser's Id.
	/// </summary>
	public interface ISystemBrowserManager
    {
        /// <summary>
        /// Registers a browser being supported by phoenix
        /// </summary>
        /// <param name="browser">The browser to register</param>
        void RegisterBrowser(ISystemBrowser browser);

        /// <summary>
        /// Unregisters a browser being supported by phoenix
        /// </summary>
        /// <param name="browser">The browser to unregister</param>
        void UnregisterBrowser(ISystemBrowser browser);

        /// <summary>
        /// Gets an ISystemBrowser from its id
        /// </summary>
        /// <param name="id">The GUID of the ISystemBrowser</param>
        ISystemBrowser GetBrowser(Guid id);

        /// <summary>
        /// Gets an array of all the browsers registered with phoenix
        /// </summary>
		ISystemBrowser[] GetAllBrowsers();
	}

	#endregion

	#region Template

	/// <summary>
	/// Settable flag for whether the object is included when a template is created.
	/// </summary>
	public interface ITemplateIncludable
	{
		bool IncludeWithTemplate { get; set; }
	}

	#endregion



	#endregion

	#region Event Delegates

	/// <summary>
	/// Marked Serializable, which is valid on delegate types. Serializing an instance of this
	/// delegate also serializes its targets, so those targets must be serializable too.
	/// </summary>
	[Serializable()]
	public delegate void ModifiedChangedEventHandler(object sender, ModifiedChangedEventArgs e);

    public delegate void NameChangedEventHandler(object sender, NameChangedEventArgs e);

	#region Objects

	/// <summary>
	/// These object delegates take ObjectEventArgs and share one signature. Only their names
	/// differ.
	/// </summary>
	public delegate void ObjectAddedEventHandler(object sender, ObjectEventArgs e);

	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

	public delegate void ObjectAssignedEventHandler(object sender, ObjectEventArgs e);

	/// <summary>
	/// The added and removed delegates take ObjectInfoEventArgs, while the cleared delegate carries
	/// only EventArgs.
	/// </summary>
	public delegate void ObjectInfoAddedEventHandler(object sender, ObjectInfoEventArgs e);

	public delegate void ObjectInfoRemovedEventHandler(object sender, ObjectInfoEventArgs e);

	public delegate void ObjectInfoClearedEventHandler(object sender, EventArgs e);
	

	/// <summary>
	/// Uses ObjectMovedEventArgs, the delegate type of the ObjectMoved event.
	/// </summary>
	public delegate void ObjectMovedEventHandler(object sender, ObjectMovedEventArgs e);

	#endregion

	#endregion
}
