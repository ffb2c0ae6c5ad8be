#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Eventing.Notifications;

#endregion

namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// This is the interface to the eventing service.  Its purpose is to provide
	/// a one-stop service that other components can get programmatic access
	/// to an Event or an Action, or be able to see all the Actions in a context.
	/// </summary>
	public interface IEventingService : Services.IService
	{
		/// <summary>
		/// Import and export handlers are registered and looked up through this object.
		/// </summary>
		IFileSystem				FileSystem			{ get; }
		INotificationSystem		NotificationSystem	{ get; }
		
		/// <summary>
		/// Raises the named event with the given sender and arguments.
		/// </summary>
		void FireEvent(string name, object sender, EventArgs args);
		
		void			RegisterAction(IAction action);
		/// <summary>
		/// The overload with a context name ties the action to that context, so UnregisterActions
		/// with the same name can drop it as a group.
		/// </summary>
		void			RegisterAction(IAction action, string contextName);
		void			UnregisterAction(IAction action);
		void			UnregisterAction(IAction action, string contextName);
		
		IContext		GetContext(string contextName);
		IEvent			GetEvent(string eventName);
		
		/// <summary>
		/// The overload without a name clears handlers for every event, and the one with a name
		/// clears only that event's handlers.
		/// </summary>
		void UnregisterAllHandlers();
		void UnregisterAllHandlers(string eventName);

		void UnregisterActions(string contextName);
		/// <summary>
		/// Removes only actions registered without a context name; UnregisterAllActions removes
		/// both kinds.
		/// </summary>
		void UnregisterAllNonContextActions();
		void UnregisterAllActions();
	}

	/// <summary>
	/// The IFileSystem interface is the new Phoenix Import and Export display interface
	/// </summary>
	public interface IFileSystem
	{
		#region Public properties

		/// <summary>
		/// Returns a collection of categories for a import handler.
		/// </summary>
		FileHandlerCategory[]			GetImportHandlerCategories();

		#endregion Public properties

		#region Public methods
		
		/// <summary>
		/// Each import handler is filed under one category, and GetImportHandler looks it up again
		/// by that category.
		/// </summary>
		void							RegisterImportHandler(IImportHandler importHandler, FileHandlerCategory category);
		void							UnregisterImportHandler(IImportHandler importHandler);

		/// <summary>
		/// The params array lists the object types this handler can export;
		/// GetExportCategoriesForObject matches an object against these types.
		/// </summary>
		void							RegisterExportHandler(IExportHandler exportHandler, FileHandlerCategory category, params Type[] handledObjectTypes);
		void							UnregisterExportHandler(IExportHandler exportHandler);

		FileHandlerCategory[]			GetExportCategoriesForObject(object objToExport);
		/// <summary>
		/// Both the object and the category are needed, because one category can hold handlers for
		/// several object types.
		/// </summary>
		IExportHandler					GetExportHandlerForCategory(object objToExport, FileHandlerCategory category);
		
		/// <summary>
		/// Returns all registered import handlers.
		/// </summary>
		ImportHandlerEntry[]			GetImportHandlers();
	
		IImportHandler					GetImportHandler(FileHandlerCategory category);
		ICustomImportHandler[]			GetCustomImportHandlers();

		/// <summary>
		/// Keyed by exported object type; one type may have several handlers, one for each
		/// category.
		/// </summary>
		Dictionary<Type, List<ExportHandlerEntry>> GetRegisteredExportHandlers();

		#region Plugin methods

		void							RegisterCustomImportHandler(ICustomImportHandler importHandler, FileHandlerCategory category);
		/// <summary>
		/// Overload for custom handlers, which are kept apart from the plain import handlers.
		/// </summary>
		void							UnregisterImportHandler(ICustomImportHandler importHandler);
		object							CustomOpenFile(string file, ICustomImportHandler handler, bool doAdvancedImport);
		/// <summary>
		/// Returns one pair per opened file so that each loaded object stays matched to its source
		/// path.
		/// </summary>
		FileObjectPair[]				CustomOpenFiles(IList<string> files, ICustomImportHandler handler, bool doAdvancedImport);

		#endregion Plugin methods

		/// <summary>
		/// Returns true if this filesystem has an export handler for the object.
		/// </summary>
		bool							CanObjectBeExported(object obj);
		/// <summary>
		/// Lets callers test a file name before trying to open it, for example during drag and
		/// drop.
		/// </summary>
		bool							CanFileBeImported(string fileName);

		object LoadWorkflowTemplate();
		object LoadWorkflowTemplate(OpenFileDialogSettings dialogSettings);
		FileObjectSettingsPair ImportObjectSettings();
		FileObjectSettingsPair ImportObjectSettings(OpenFileDialogSettings dialogSettings);

		/// <summary>
		/// A null objectType applies no type filter; cancelled entries are left out unless
		/// includeCancelled is true.
		/// </summary>
		IList<FileObjectSettingsPair> ListObjectSettingsFiles(string objectType = null, bool includeCancelled = false);
		/// <summary>
		/// With metadataOnly set, only the descriptive part of the settings file is read.
		/// </summary>
		FileObjectSettingsPair OpenObjectSettingsFile(string fileName, bool metadataOnly);
		object							OpenFile();
		object							OpenFile(OpenFileDialogSettings dialogSettings);
		object							OpenFile(string fileName);
		object							OpenFile(string fileName, bool doAdvancedImport);
		/// <summary>
		/// assignParent is passed through to IImportHandler.ImportFromStream to decide whether the
		/// loaded object gets a parent.
		/// </summary>
		object							OpenFile(string fileName, bool doAdvancedImport, bool assignParent);
		IList<FileObjectPair>			OpenFiles(IList<string> fileNames, bool doAdvancedImport);


		/// <summary>
		/// Returns a string, unlike the overloads that take a file name.
		/// </summary>
		string							SaveObjectToFile(object objToSave, bool objIsWorkflow = false);
		/// <summary>
		/// overwriteExisting decides what happens when the target file already exists.
		/// </summary>
		void							SaveObjectToFile(object objToSave, string fileName, bool overwriteExisting);
		/// <summary>
		/// exportData carries extra export options, such as those gathered by an
		/// IExportDataGatheringHandler.
		/// </summary>
		void							SaveObjectToFile(object objToSave, string fileName, object exportData, bool overwriteExisting);

		#region Clearing

		/// <summary>
		/// Clears every registered handler, so later imports find no handler until new ones are
		/// registered.
		/// </summary>
		void							ClearImportHandlers();
		void							ClearExportHandlers();

		#endregion Clearing

		#region Drag & Drop

		/// <summary>
		/// 	This method is useful for changing the cursor accordingly.
		/// </summary>
		/// <param name="e"></param>
		/// <returns>true if the filesystem accepts the files (drag & drop). </returns>
		bool							HandleDragOver(System.Windows.Forms.DragEventArgs e);

		/// <summary>
		/// 	This method handles the drag & drop of the files, returning the files dropped
		/// 	( and loaded into phoenix with the FileObjectPair).
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		IList<FileObjectPair>			HandleDragDrop(System.Windows.Forms.DragEventArgs e, Objects.IRepository targetRepository);

		#endregion Drag & Drop

		#endregion Public methods

		/// <summary>
		/// 	This event is fired after every ImportData class.
		/// 	( Used especially for when users do multi file selection). </summary>
		event EventHandler				ImportComplete;

		/// <summary>
		/// This method imports all the files in a the directory (and subdirectories).
		/// </summary>
		void							ImportDirectory();
	}
	
	/// <summary>
	/// Writes the object to a stream the caller supplies; categoryId tells the handler which
	/// registered category was chosen.
	/// </summary>
	public interface IExportHandler
	{
		bool							ExportToStream(object obj, Stream outputStream, Guid categoryId);
	}

	/// <summary>
	/// For exports that produce more than one output file. Call Reset first, then read
	/// GetRequiredStreamCount, then set CurrentStreamNumber for each stream before writing to it.
	/// </summary>
	public interface IMultiStreamExportHandler : IExportHandler
	{
		void Reset();
		int GetRequiredStreamCount(object exportedObject);
		int CurrentStreamNumber { get; set; }
		/// <summary>
		/// Builds the file name for the current stream from a shared root name, so that the outputs
		/// do not collide.
		/// </summary>
		string GetFileNameForStream(string fileNameRoot);
	}

	public interface IImportPreviewHandler
	{
		/// <summary>
		/// passwordFunc is only called when the source needs a password. The optional worksheet
		/// arguments choose which sheet to preview.
		/// </summary>
		object ImportFromStreamForPreview(Stream inputStream, string fileName, Func<string> passwordFunc, string alternateWorksheetFilename = null, string worksheetName = null, ImportPreviewOptions ipo = null, bool isReload = false);
	}

	public interface IImportHandler
	{
		object							ImportFromStream(Stream inputStream, Guid categoryId, string fileName);
		/// <summary>
		/// The overload without assignParent leaves the parenting choice to the handler.
		/// </summary>
		object							ImportFromStream(Stream inputStream, Guid categoryId, string fileName, bool assignParent);

		/// <summary>
		/// Callers can check this to avoid picking a handler that cannot run in a 64-bit process.
		/// </summary>
		bool							Supports64Bit { get; }

		/// <summary>
		/// Gives the step count ahead of time so the caller can size progress reporting.
		/// </summary>
		int								GetNumberOfOverallImportSteps(FileOpenInformation fileInformation);
	}

	public interface IImportDataGatheringHandler
	{
		/// <summary>
		/// Gathers options for several files at once, for the object type being imported.
		/// </summary>
		AdvancedImportResult GatherImportData(string[] fileNames, Type importObjectType);
	}
	public interface IExportDataGatheringHandler
	{
		/// <summary>
		/// clearHistory defaults to false, which keeps any previously gathered choices.
		/// </summary>
		AdvancedExportResult GatherExportData(object exportObject, string fileName, bool clearHistory = false);
	}

	public interface IPersistable
	{
		/// <summary>
		/// Lets an object start its own save-as flow.
		/// </summary>
		void							SaveAsFile();
	}
}
