using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Authentication;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Eventing;
using Galrilin.Phoenix.Core.Grids;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Licensing;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Configuration;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Library;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Services.Configuration;
using Galrilin.Phoenix.Core.Services.Exceptions;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Plugins;

namespace Galrilin.Phoenix.Core.Services
{
	/// <summary> Managers that provides all services to a Phoenix application. </summary>
	public partial class ServiceManager
	{
		// GUID that uniquely identifies the Phoenix instance
		static Guid PhoenixInstanceGuid = new Guid("CB53DE15-1725-41b4-ACCF-D4C0E231CAF4");

		#region Class Locals and Initialization

		private static ServiceManager  serviceManager;
		// thread safety
		private static bool isStarted = false;
		private static bool isStopping = false;
		private static bool loadConfigurations = true;
        private static bool isExecutingRemotely = false;
		private static bool isImportingJob = false;

		private ServiceConfiguration startupConfig;

		#region Services

		private IConfigurationService configurationService;

		private IChartingService chartingService;

		private IPluginService pluginService;

		private IDataService dataService;

		private IObjectBrowserService objectBrowserService;

		private ILicensingService licensingService;

		private IHelpService helpService;

		private IEventingService eventingService;

		private ILoggingService loggingService;

		private IAuthenticationService authenticationService;

		private ILibraryService libraryService;

		private IPlottingService plottingService;

		private IPrintingService printingService;

		private IDiagrammingService diagrammingService;

		private IList<ServiceConfigurationInfo> presentationServices;

		private IPresentationService presentationService;

		private IDataGridService dataGridService;

		private IJobManagementService jobManagementService;

        #endregion
        /// <summary> List of loaded services. </summary>
		private readonly List<IService> services;

		// Used by console mode apps
		private bool demoMode;

		/// <summary> The number of maximum service count. 
		/// This is used for validating license caching schema change.</summary> 
		public const int SERVICE_COUNT = 17;

		// Used to keep track of unhandled exceptions so we can disallow shutdown.
		private static bool unhandledExceptionEncountered;

		#endregion
	    // This indicates whether the .NET Framework should load the dll stored in the path in the assmebly path first.
	    // Resolves issues with Arrsioft, however, it should only be for Phoenix's purpose.
	    static ServiceManager()
	    {     
			// Registered once per AppDomain by the static constructor, so the handler is in place
			// before any instance exists or any service assembly is loaded by name in loadService.
			ResolveEventHandler loadNewestAssemblyFileHandler = new ResolveEventHandler(LoadComponentAssembly);

			AppDomain.CurrentDomain.AssemblyResolve += loadNewestAssemblyFileHandler;
	    }

        /// <summary>
	    /// This method will be called when a DLL needs to be loaded into Phoenix. 
	    /// The method loads the first DLL with a matching file name found below the base directory.
	    /// </summary>
	    /// <param name="args">Assembly event args.</param>
	    /// <returns>The first matching dll found or NULL.</returns>
	    private static string[] Assemblies;


		/// <summary>
		/// Runs only after the normal probe has failed. Version, culture and public key token are
		/// dropped, so any file with the same simple name matches, whatever its version.
		/// </summary>
		private static Assembly LoadComponentAssembly(object sender, ResolveEventArgs args)
        {
            string name = args.Name;
            if (args.Name.IndexOf(",") != -1)
            {
                name = args.Name.Substring(0, args.Name.IndexOf(','));
            }

            string lookFor = name + ".dll";

			// The file list is built on the first failed resolve and kept for the life of the
			// process; a DLL copied under the base directory later is never seen.
			if (Assemblies == null)
            {
				// The pattern "*dll" has no dot, and the search covers every subfolder of the base
				// directory.
				Assemblies = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*dll", SearchOption.AllDirectories);
            }

			List<string> pathsFound = new List<string>();

		    foreach (string file in Assemblies)
			{
				// The comparison ignores case, as Windows file names do, so "Foo.DLL" matches a
				// request for "foo".
				if (Path.GetFileName(file).ToLower().Equals(lookFor.ToLower()))
				{
					pathsFound.Add(file);
				}
			}

		    // When several folders hold the same file name, the first path returned by
		    // Directory.GetFiles wins; that order is not sorted by version or date.
		    string pathToLoadFrom = pathsFound.Count > 0 ? pathsFound[0] : string.Empty;

			if(!string.IsNullOrEmpty(pathToLoadFrom))
			{
				// LoadFrom loads into the load-from context. If the file found is not the assembly
				// asked for, the runtime fails the resolve and the caller sees the original load
				// error.
				return Assembly.LoadFrom(pathToLoadFrom);
			}

			// Returning null lets the runtime report its usual FileNotFoundException.
			return null;
		}

		private ServiceManager()
		{
			services = new List<IService>();
		}


		#region Static Initialization and Control

		/// <summary> Get Instance of Service Manager </summary>
		/// <returns></returns>
	    public static ServiceManager GetServiceManager()
		{
			// This lazy creation has no lock, so two threads making the first call at once can
			// each build an instance. Start uses the instance as its lock object, so it must be
			// non-null before that.
			return serviceManager ?? (serviceManager = new ServiceManager());
		}

		#region Authentication

		private static readonly Guid PhxAuthenticationKey = new Guid("{522AB219-D607-411a-B0A0-C3E9FC1ADBAD}");
		private static readonly Guid ServiceAuthenticationKey = new Guid("{A0BC4781-4F29-4429-A1FF-7195EC1CAFB6}");
		private static readonly Guid PhxAuxillaryServiceAuthenticationKey = new Guid("{1D47E90F-A5EF-4604-BB85-248ED35CF87E}");

		private static string Key = string.Empty;

		public static bool ApiLicenseRequired
		{
			get
			{
				// Key is compared to Guid.ToString(), which is lowercase and uses the "D" format
				// with hyphens and no braces. A key passed with braces or in uppercase therefore
				// counts as not matching, and a licence is then required.
				return 	!(string.Equals(PhxAuthenticationKey.ToString(), Key) ||
					  string.Equals(ServiceAuthenticationKey.ToString(), Key) || 
					  string.Equals(PhxAuxillaryServiceAuthenticationKey.ToString(), Key));
			}
		}

		public static bool IsServiceMode
		{
			get
			{
				// Service mode holds only for the service key. The auxiliary key is a separate
				// value, so it does not turn this on.
				return string.Equals(ServiceAuthenticationKey.ToString(), Key);
			}
		}

	    public static bool IsAuxillaryPhoenixService
	    {
	        get
	        {
				// If the Key is Auxillary and we can create a mutex for the current instance, then this is an auxillary Phoenix Service
	            bool lockCreated;
                // Creating the named mutex with initiallyOwned true tells whether another process
                // or holder already owns the instance name. lockCreated false means another holder
                // already has it.
                using (new System.Threading.Mutex(true, PhoenixInstanceGuid.ToString(), out lockCreated))
	            {
		            // The mutex is disposed as soon as the using block ends, so this check does
		            // not keep a claim on the instance name.
		            return string.Equals(PhxAuxillaryServiceAuthenticationKey.ToString(), Key) && !lockCreated;
	            }
	        }
	    }

		/// <summary>
		/// Start and initialize Core Services.
		/// </summary>
		/// <param name="authenticationKey"></param>
		public static void Start(string authenticationKey)
		{
			Start(authenticationKey, false);
		}

		public static void Start(string authenticationKey, bool demoMode)
		{
			// Makes sure the singleton exists before it is used as the lock target below.
			if (serviceManager == null)
				GetServiceManager();

			// Only the first non-empty key sticks. A later Start call with a different key leaves
			// Key unchanged, but that key is still passed to Initialize.
			if (string.IsNullOrEmpty(Key))
			Key = authenticationKey ?? string.Empty;

			// isStarted is read outside the lock. Two threads can both pass this check and then
			// run Initialize one after the other.
			if (!isStarted)
			{
				lock (serviceManager)
				{
					// Note - this will do nothing if called a second 
					//  time after successfully intializing.
					serviceManager.Initialize(authenticationKey, demoMode);
				}
			}
		}
		#endregion

		/// <summary> If true loads configurations, otherwise this will ignore the configurations no matter what is present. </summary>
		public static bool LoadConfigurations
		{
			get{return loadConfigurations;}
			set{loadConfigurations = value;}
		}

		#endregion

		/// <summary>
		/// Initilize a configured list of Core Services
		/// </summary>
		public void Initialize(string authenticationKey)
		{
			Initialize(authenticationKey, false);
		}

		public bool Initialize(string authenticationKey, bool demoMode)
		{
			this.demoMode = demoMode;

			// This reads the "services" section of the app config. If the section is missing,
			// config is null and the next access throws NullReferenceException.
			ServiceConfiguration config = (ServiceConfiguration) ConfigurationManager.GetSection("services");

			startupConfig = config;
			// The private paths must be added before loadServices, so Assembly.Load can find
			// service assemblies in the Services subfolders.
			if (config.BindSubDirectories)
				checkServicePaths();

			IOUtils.RootTempDirectory = config.RootTempDirectory;
			// Started is raised and isStarted is set only when the licence check passed and the
			// full service set was loaded.
			if (loadServices(config))
			{
				//Raise Service Started Event
				if (Started != null)
					Started(this, EventArgs.Empty);

				isStarted = true;
			}
			return isStarted;
		}     

		/// <summary> Services that are currently loaded. </summary>
        public IService[] Services
        {
            get
            {
                // Returns a snapshot copy, so callers can go over it while services are added or
                // removed.
                IService[] services = new IService[this.services.Count];
                this.services.CopyTo(services, 0);

                return services;
            }
        }

		#region Started/Stopping Methods

		/// <summary> Returns true, if Service Manager is Started </summary>
		/// <returns></returns>
		public static bool IsStarted
		{
			get { return isStarted; }
		}

		/// <summary> Occurs when an unhandled exception is encountered, which can make Phoenix unstable. </summary>
		public static bool UnhandledExceptionEncountered
		{
			get { return unhandledExceptionEncountered; }
			// A one-way latch. Setting true always sticks. Setting false throws once it has been
			// set, and does nothing if it was never set.
			set 
			{
				if (value)
				{
					unhandledExceptionEncountered = true;
				}
				else
				{
					if (unhandledExceptionEncountered)
						throw new Exception("UnhandledExceptionEncountered can only be reset by restarting Phoenix.");
				}
			}
		}

		/// <summary> Returns true, if service manager is stopping </summary>
		public static bool IsStopping
		{
			get { return isStopping; }
		}

		#endregion

		#region Static Service Accessors

		/// <summary> Get Configuration Service </summary>
		/// <returns></returns>
		public static IConfigurationService ConfigurationService
		{
			get
			{
				// Each accessor throws ServiceUnavailableException through
				// throwServiceUnavailable when the service is missing or unavailable, so it
				// never returns null. Use the Is...Available properties to probe without an
				// exception.
				IConfigurationService result = GetServiceManager().configurationService;
				if (result == null || !result.IsAvailable)
					throwServiceUnavailable("configuration.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the DataGridService. </summary>
		/// <returns>DataGridService instance</returns>
		public static IDataGridService DataGridService 
		{
			get
			{
				IDataGridService result = GetServiceManager().dataGridService;
				if (result == null || !result.IsAvailable)
					throwServiceUnavailable("data.grid.service.unavailable");

				return result; 
			}
		}

		/// <summary> Returns a reference to ChartingService. </summary>
		public static IChartingService ChartingService
		{
			get 
			{
				IChartingService result = GetServiceManager().chartingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("charting.service.unavailable");

				return result; 
			}
		}

		/// <summary> Returns a reference to the PluginService. </summary>
		/// <returns>PluginService instance</returns>
		public static IPluginService PluginService
		{
			get 
			{
				IPluginService result = GetServiceManager().pluginService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("plugin.service.unavailable");

				return result; 
			}
		}

		/// <summary> Returns a reference to the DataService. </summary>
		/// <returns>DataService instance</returns>
		public static IDataService DataService
		{
			get
			{
				IDataService result = GetServiceManager().dataService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("data.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the ObjectBrowserService. </summary>
		/// <returns>ObjectBrowserService instance</returns>
		public static IObjectBrowserService ObjectBrowserService
		{
			get
			{
				IObjectBrowserService result = GetServiceManager().objectBrowserService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("object.browser.service.unavailable");

				return result;
			}
		}

		/// <summary> Get Licensing Service </summary>
		/// <returns>Licensing Service instance</returns>
		public static ILicensingService LicensingService
		{
			get
			{
				ILicensingService result = GetServiceManager().licensingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("licensing.service.unavailable");

				return result;
			}
		}

		/// <summary> Get Help Service </summary>
		/// <returns>Help Service Instance</returns>
		public static IHelpService HelpService
		{
			get
			{
				IHelpService result = GetServiceManager().helpService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("help.service.unavailable");

				return result;
			}
		}

		/// <summary> Get Eventing Service </summary>
		/// <returns>Eventing Service Instance</returns>
		public static IEventingService EventingService
		{
			get
			{
				IEventingService result = GetServiceManager().eventingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("eventing.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the LibraryService. </summary>
		/// <returns>LibraryService instance</returns>
		public static ILibraryService LibraryService
		{
			get
			{
				ILibraryService result = GetServiceManager().libraryService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("library.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the PlottingService. </summary>
		/// <returns>PlottingService instance</returns>
		public static IPlottingService PlottingService
		{
			get
			{
				IPlottingService result = GetServiceManager().plottingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("plotting.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the PrintingService. </summary>
		/// <returns>PrintingService instance</returns>
		public static IPrintingService PrintingService
		{
			get
			{
				IPrintingService result = GetServiceManager().printingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("printing.service.unavailable");

				return result;
			}
		}

		/// <summary> Get Logging service </summary>
		/// <returns>Logging Service instance</returns>
		public static ILoggingService LoggingService
		{
			get
			{
				ILoggingService result = GetServiceManager().loggingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("logging.service.unavailable");

				return result;
			}
		}

		/// <summary> Get authentication service </summary>
		/// <returns>Authentication Service instance</returns>
		public static IAuthenticationService AuthenticationService
		{
			get
			{
				IAuthenticationService result = GetServiceManager().authenticationService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("authentication.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the DiagrammingService.</summary>
		/// <returns>DiagrammingService instance</returns>
		public static IDiagrammingService DiagrammingService
		{
			get
			{
				IDiagrammingService result = GetServiceManager().diagrammingService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("diagramming.service.unavailable");

				return result;
			}
		}

		/// <summary> Returns a reference to the JobManagementService. </summary>
		/// <returns>JobManagementService instance</returns>
		public static IJobManagementService JobManagementService
		{
			get
			{
				IJobManagementService result = GetServiceManager().jobManagementService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("job.management.service.unavailable");

				return result;
			}
		}

		/// <summary> Get the top Presentation serice </summary>
		/// <returns>The loaded Presentation service.</returns>
		public static IPresentationService PresentationService
		{
			get 
			{
				IPresentationService result = GetServiceManager().presentationService;
                if (result == null || !result.IsAvailable)
                    throwServiceUnavailable("presentation.service.unavailable");

				return result; 

			}
		}

		#endregion

		#region Service Is Available Accessors

		/// <summary> True if configuration service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsConfigurationServiceAvailable
		{
			// These probes never throw. GetServiceManager is called twice, and that is safe only
			// once the singleton exists.
			get{return GetServiceManager().configurationService != null && GetServiceManager().configurationService.IsAvailable; }
		}

		/// <summary> True if charting service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsChartingServiceAvailable
		{
			get { return GetServiceManager().chartingService != null && GetServiceManager().chartingService.IsAvailable; }
		}

		/// <summary> True if plugin service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsPluginServiceAvailable
		{
          get { return GetServiceManager().pluginService != null && GetServiceManager().pluginService.IsAvailable; }
		}

		/// <summary> True if data service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsDataServiceAvailable
		{
          get { return GetServiceManager().dataService != null && GetServiceManager().dataService.IsAvailable; }
		}

		/// <summary> True if object browser service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsObjectBrowserServiceAvailable
		{
			get
            {
                return GetServiceManager().objectBrowserService != null && GetServiceManager().objectBrowserService.IsAvailable;
            }
		}

		/// <summary> True if is licensing service available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsLicensingServiceAvailable
		{
          get { return GetServiceManager().licensingService != null && GetServiceManager().licensingService.IsAvailable; }
		}

		/// <summary> True if eventing service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsEventingServiceAvailable
		{
          get { return GetServiceManager().eventingService != null && GetServiceManager().eventingService.IsAvailable; }
		}

		/// <summary> True if help service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsHelpServiceAvailable
		{
          get { return GetServiceManager().helpService != null && GetServiceManager().helpService.IsAvailable; }
        }

        /// <summary> True if logging service is available, otherwise False </summary>
        /// <returns></returns>
        public static bool IsLoggingServiceAvailable
		{
          get { return GetServiceManager().loggingService != null && GetServiceManager().loggingService.IsAvailable; }
		}

		/// <summary> True if authentication service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsAuthenticationServiceAvailable
		{
          get { return GetServiceManager().authenticationService != null && GetServiceManager().authenticationService.IsAvailable; }
		}

		/// <summary> True if library service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsLibraryServiceAvailable
		{
          get { return GetServiceManager().libraryService != null && GetServiceManager().libraryService.IsAvailable; }
		}

		/// <summary> True if plotting service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsPlottingServiceAvailable
		{
          get { return GetServiceManager().plottingService != null && GetServiceManager().plottingService.IsAvailable; }
		}

		/// <summary> True if printing service is available, otherwise False </summary>
		/// <returns></returns>
		public static bool IsPrintingServiceAvailable
		{
          get { return GetServiceManager().printingService != null && GetServiceManager().printingService.IsAvailable; }
		}

		/// <summary>Returns true if the DiagrammingService is available</summary>
		public static bool IsDiagrammingServiceAvailable
		{
			get { return GetServiceManager().diagrammingService != null && GetServiceManager().diagrammingService.IsAvailable; }
		}

        /// <summary> True if presentation service is available, otherwise False </summary>
        /// <returns>True if presentation service is available, otherwise False</returns>
        public static bool IsPresentationServiceAvailable
        {
          get { return GetServiceManager().presentationService != null && GetServiceManager().presentationService.IsAvailable; }
        }

        /// <summary> True if on console mode (no UI) </summary>
        /// <returns>True if no presentation service is available. Otherwise, the mode value of presentation service</returns>
        public static bool IsConsoleMode
        {
            // The OR short-circuits, so PresentationService, which would throw, is read only when
            // the service is available.
            get { return !IsPresentationServiceAvailable || PresentationService.ConsoleMode; }
        }

		/// <summary>
		/// True if DataGridService is available, otherwise False.
		/// </summary>
		public static bool IsDataGridServiceAvailable
		{
			get { return GetServiceManager().dataGridService != null && GetServiceManager().dataGridService.IsAvailable; }
		}

		/// <summary> True if job management service is available, otherwise False </summary>
		/// <returns>True if job management service is available, otherwise False</returns>
		public static bool IsJobManagementServiceAvailable
		{
			get { return GetServiceManager().jobManagementService != null && GetServiceManager().jobManagementService.IsAvailable; }
		}

		//AutoSweep jobs dont need any window login (this will cause problems with them trying to pop up windows when the yare executed in AutoSweep)
		public static bool IsExecutingRemotely
		{
			get { return isExecutingRemotely; }
			set { isExecutingRemotely = value; }
		}

		private static IJob currentJob;
		private static readonly object currentJobLock = new object();
		public static IJob CurrentJob
		{
			get { return currentJob; }
			set
			{
				// Only the setter takes the lock. The getter reads the field without it, since a
				// reference read is atomic anyway.
				lock (currentJobLock)
				{
					currentJob = value;
				}
			}
		}

		//Job import needs to show a login window if authentication is failed.
		public static bool IsImportingJob
		{
			get { return isImportingJob; }
			set { isImportingJob = value; }
		}

		#endregion

		#region Event Handling

		// Provides event for listeners to check if it is safe to shutdown.
		public bool CanShutDown()
		{
			// Returns false on the first service that refuses; services after it are not asked.
			bool result = true;

			// Check each individual service before stopping all of them
			foreach (IService service in services)
			{
				// Only services whose Start succeeded are in this list, so a service that failed
				// to start is never asked.
				if (!service.CanStop())
				{
					result = false;
					break;
				}
			}

			return result;
		}

		// Shuts all services
		public void ShutDown()
		{
			// Set before anything else, so handlers of Stopping and the services themselves can
			// see IsStopping during shutdown.
			isStopping = true;

			//Raise Service Stopping Event
			if (Stopping != null)
				Stopping(this, EventArgs.Empty);

			//Stop individual services
			stopService(pluginService);
			stopService(presentationService);
			stopService(jobManagementService);
			stopService(diagrammingService);
			stopService(helpService);
			stopService(eventingService);
			stopService(libraryService);
			stopService(printingService);
			stopService(plottingService);
			stopService(chartingService);
			stopService(objectBrowserService);
			stopService(dataService);

            // stopService the dataGridService before the ConfigurationService is stopped.
			//  the DataGridService and AureusDataGridController needs to be able to interact
			//    with the ConfigurationSerivce before being stopped.  Once the ConfigurationService
			//    is stopped the GridController is not able to save user settings, which causes
			//    an unhandled exception when a Phoenix shutdown occurs.
			//  This will only occur when Aureus exists during a Phoenix shutdown.
			// New comments related to this comment of order of shut-down for grid controller.
			// Please do not attempt to shut down grid controller services before shutting down following service
			// configuration, because grid controller heavily depends on the configuration and it will throw an
			// unhandled exception.
			// DataGridService is for abstraction
			// AureusDataGridController interfaction Aureus's cDataGridController for Aureus
			// ebsDataGridController interfaces Microsoft's ebsGridControl

			if (ConfigurationServiceStopping != null) {
				// Raised before the grid and configuration services stop, so listeners can still
				// save settings through the configuration service.
				ConfigurationServiceStopping(this, EventArgs.Empty);
			}
            // Must stop after ConfigurationServiceStopping and before
            // stopService(configurationService) (see the comment above).
            stopService(dataGridService);

			stopService(licensingService);
			stopService(configurationService);
			// Logging stops after almost everything else, so errors raised during the earlier
			// stops can still be logged.
			stopService(loggingService);
			stopService(authenticationService);

            // Temp files are removed after every service has stopped, so none still holds them.
            IOUtils.CleanUpTempFiles();

			// isStopping is never reset here, so IsStopping stays true after shutdown.
			isStarted = false;
		}

		// Informs interested parties (typically, a status message display control) that a service if posting a message.
		public static event EventHandler<StatusEventArgs> StatusMessagePosted;
		/// <summary>
		/// The sender is null because the event is static.
		/// </summary>
		internal void PostStatusMessage(ResourceString message)
		{
			if (StatusMessagePosted != null) 
				StatusMessagePosted(null, new StatusEventArgs(message));
		}
		/// <summary> Occurs when a service is started </summary>
		public event EventHandler Started;

		/// <summary> Occurs when a service is stopping </summary>
		public event EventHandler Stopping;

		/// <summary> Occurs when a service is starting </summary>
		public event ServiceEventHandler ServiceStarting;

		/// <summary> Occurs when a service is started </summary>
		public event ServiceEventHandler ServiceStarted;

		/// <summary> Occurs when a service is stopping </summary>
		public event ServiceEventHandler ServiceStopping;

		/// <summary> Occurs when a service is stopped </summary>
		public event ServiceEventHandler ServiceStopped;

		/// <summary> Occurs when the configuration service is started, which allows 
		/// other services to be able to load configurations.</summary>
		public event EventHandler ConfigurationServiceStarted;

		/// <summary> Occurs when a configuration service is stopping, which allows 
		/// other services to be able to save configurations safely.</summary>
		public event EventHandler ConfigurationServiceStopping;

		#endregion

		#region Loading Services

		/// <summary> Starts loading provided configuration </summary>
		/// <param name="config"></param>
		private bool loadServices(ServiceConfiguration config)
		{
			bool isInitialized = false;

			//start logging service first
			loggingService = loadService(config.LoggingService, typeof(ILoggingService)) as ILoggingService;
			// Logging loads and starts first, because every later step logs through
			// LoggingServiceProxy.
			startService(loggingService);

            // StartService does not reraise its own exception, but sets it to the servicce
            if(loggingService == null || loggingService.InitializeError != null)
            {
				string innerException = "";
				//Without a logging service most of the software won't function properly, so report to the user why this is failing before crashing.
				if (loggingService?.InitializeError.InnerException != null)
				{
						innerException = "\r\n" + loggingService.InitializeError.Message
						+"\r\n" + loggingService.InitializeError.InnerException.Message;
				}
				// A failed logging start only shows a warning; loading goes on with the other
				// services.
				MessageBox.Show(ResourceStringHelper.GetServicesResourceString("logging.service.failed.to.start") + innerException,
					ResourceStringHelper.GetServicesResourceString("logging.service.failed.to.start.caption"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// start configuration service and then announce to other services its available 
			configurationService = loadService(config.ConfigurationService, typeof(IConfigurationService)) as IConfigurationService;
            if (configurationService != null)
            {
                // Must be set before Start, so the configuration service knows from the outset
                // whether to ignore stored configurations.
                configurationService.IgnoreConfigurations = !loadConfigurations;
            }
			startService(configurationService);

            // ConfigurationServiceStarted is raised whenever the object loaded, even if its Start
            // threw; startService does not rethrow here.
            if (configurationService != null)
            {
                //Raise Service Started Event
                if (ConfigurationServiceStarted != null)
                    ConfigurationServiceStarted(this, EventArgs.Empty);
            }
            // This flag gates the whole second stage. Without a licence, only logging,
            // configuration, authentication and licensing are started.
            bool licenseFound = false;

			//start authentication service
			authenticationService = loadService(config.AuthenticationService, typeof(IAuthenticationService)) as IAuthenticationService;
			startService(authenticationService);

			//start licensing after configuration service because we need to read from
			//configuration files.
			licensingService = loadService(config.LicensingService, typeof(ILicensingService)) as ILicensingService;

			if (licensingService != null)
			{
				try
				{
					if (IsLoggingServiceAvailable)
					    LoggingServiceProxy.Trace("Setting performlicensingNetworkBroacast value");

					if (IsLoggingServiceAvailable)
						LoggingServiceProxy.Trace("Starting Licensing Service");

					// start the licensing service
					startService(licensingService, true);

					if (authenticationService != null && authenticationService.IsAvailable)
					{
						try
						{
							// Blocks the startup thread until the authentication refresh finishes.
							// Errors in it are logged and do not stop the status check that
							// follows.
							authenticationService.RefreshCompletion.Wait();
						}
						catch (Exception ex)
						{
							if (IsLoggingServiceAvailable)
								LoggingServiceProxy.Warning("Waiting for authentication refresh failed.", ex);
						}

						IQuavevelAdminStatus status = authenticationService.GetQuavevelAdminStatus();
						// The checks go in order: not configured, then not connected, then
						// offline. Only the first failing state is raised.
						if (!status.IsConfigured)
						{
							authenticationService.RaiseConfigurationIssue();
						}
						else if (!status.IsConnected)
						{
							authenticationService.RaiseConnectionIssue();
						}
						else if (!status.IsOnline)
						{
							authenticationService.RaiseOffline();
						}
					}

					// if no framework license raise Unlicensed event
					// this allows the app to do something about it if it wants
					if (!licensingService.CheckForFrameworkLicense)
					{
						licensingService.RaiseUnlicensed();
					}
                    licensingService.GetAllLicenses();
                    if (IsLoggingServiceAvailable)
						LoggingServiceProxy.Trace("Setting continue service load value");
                    licenseFound = true;
				}
				catch (LocalizableException lex)
				{
					if (IsLoggingServiceAvailable)
						LoggingServiceProxy.Trace("startService failed : line 945");
					MessageBox.Show(lex.ResourceMessage, ResourceStringHelper.GetServicesResourceString("no.license.server.found.caption"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
            {
                if (IsLoggingServiceAvailable) 
					LoggingServiceProxy.Trace("License Service is Null : line 938");
				// A licensing service that is missing or failed to load ends startup with only the
				// core services, and Initialize returns false.
				MessageBox.Show(ResourceStringHelper.GetServicesResourceString("no.license.server.found"),
				  ResourceStringHelper.GetServicesResourceString("no.license.server.found.caption"),
				  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (licenseFound)
			{
				//start grid service		
				dataGridService = loadService(config.DataGridService, typeof(IDataGridService)) as IDataGridService;
				// The grid service starts before the data and UI services, and ShutDown relies on
				// it staying up until the configuration service stops.
				startService(dataGridService);

				// start data service
				dataService = loadService(config.DataService, typeof(IDataService)) as IDataService;
				startService(dataService);
				if (dataService != null)
				{
					// The limits are set after Start, so the service starts with its own defaults
					// and then gets the configured values.
					dataService.InMemoryLimit = config.InMemoryRowLimit;
					dataService.InMemoryDeleteRowLimit = config.DeletedRowLimit;
				}

				// start object browser service
				objectBrowserService = loadService(config.ObjectBrowserService, typeof(IObjectBrowserService)) as IObjectBrowserService;
				if (objectBrowserService != null)
				{
					try
					{
						if (!string.IsNullOrEmpty(config.RepositoryTypeName))
						{
							// Type.GetType(name, true, true) throws on a missing type and ignores
							// case. Only TypeLoadException is caught, and then the repository type
							// is left unset.
							Type repType = Type.GetType(config.RepositoryTypeName, true, true);
							objectBrowserService.RepositoryType = repType;
						}
						else
							objectBrowserService.SetDefaultRepositoryType();
					}
					catch (TypeLoadException ex)
					{
						if (IsLoggingServiceAvailable)
							LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("cannot.load.repository.type", config.RepositoryTypeName), ex);
					}
					// Settings are assigned before Start, so the service starts with them.
					objectBrowserService.Mode = config.ObjectBrowserServiceMode;
					objectBrowserService.JobProcessingSandboxDirectory = config.JobSandboxDirectory;
					objectBrowserService.RepositoryDirectoryName = config.RepositoryDirectory;
					objectBrowserService.RepositoryFormatType = config.RepositoryFormatType;
					objectBrowserService.SaveUnmodifiedObjects = config.SaveUnmodifiedObjects;
					startService(objectBrowserService);

					// initialize the Core object type changes based on the version of core that is loaded
					CoreObjectTypeDeserializationChanges coreObjectTypeDeserializationChanges = new CoreObjectTypeDeserializationChanges(objectBrowserService);
					coreObjectTypeDeserializationChanges.RegisterTypeDeserializationChanges();
				}

				// start charting service
				chartingService = loadService(config.ChartingService, typeof(IChartingService)) as IChartingService;
				startService(chartingService);

				// start plotting service
				plottingService = loadService(config.PlottingService, typeof(IPlottingService)) as IPlottingService;
				if (plottingService != null)
				{
                    // An empty or missing directory keeps the plotting service's own default.
                    if (!string.IsNullOrEmpty(config.SystemPlotDirectory))
                    {
                        plottingService.SystemPlotDefinitionDirectory = config.SystemPlotDirectory;
                    }
				}
				startService(plottingService);

				// start library service
				libraryService = loadService(config.LibraryService, typeof(ILibraryService)) as ILibraryService;
				startService(libraryService);

				// start printing service
				printingService = loadService(config.PrintingService, typeof(IPrintingService)) as IPrintingService;
				startService(printingService);

				// start eventing service
				eventingService = loadService(config.EventingService, typeof(IEventingService)) as IEventingService;
				startService(eventingService);

				// start help service
				helpService = loadService(config.HelpService, typeof(IHelpService)) as IHelpService;
				startService(helpService);

				// start diagraming service
				diagrammingService = loadService(config.DiagrammingService, typeof(IDiagrammingService)) as IDiagrammingService;
				startService(diagrammingService);
				
				// start job management services
				jobManagementService = loadService(config.JobManagementService, typeof(IJobManagementService)) as IJobManagementService;
				// The job management service is started only inside this null check; the other
				// services rely on startService ignoring null.
				if (jobManagementService != null)
				{
					jobManagementService.UseLocalConfigAsDefault = config.UseLocalJobManagementConfig;
					jobManagementService.UseRemoting = config.UseJobManagementRemoting;
					jobManagementService.NonRemotingJobQueueType = config.NonRemotingJobQueueType;
					jobManagementService.UseThreadedJobMonitoring = config.UseThreadedJobMonitoring;				
					startService(jobManagementService);
				}

				//start the presentation services
				presentationServices = config.PresentationServices;
				// The default presentation service wins; otherwise the first entry of the list is
				// used, and with neither no UI service is loaded.
				if (config.DefaultPresentationService != null)
					presentationService = loadService(config.DefaultPresentationService, typeof(IPresentationService))
						as IPresentationService;
				else if (config.PresentationServices.Count > 0)
					presentationService = loadService(config.PresentationServices[0], typeof(IPresentationService))
						as IPresentationService;
				if (presentationService != null)
				{				
					// Both modes are set before Start. IsConsoleMode reads ConsoleMode later.
					presentationService.DemoMode = demoMode;
					presentationService.ConsoleMode = config.UseConsoleMode;
				}
				startService(presentationService);

				// start plugin services
				pluginService = loadService(config.PluginService, typeof (IPluginService)) as IPluginService;
				if (pluginService != null)
				{
					pluginService.PluginSearchDirectories = config.PluginSearchDirectories;
				}
				startService(pluginService);

				// report loading of services completed
				isInitialized = true;
			}

			return isInitialized;
		}

		private object loadService(ServiceConfigurationInfo info, Type type)
		{
			object service = null;
			// Returns null for a missing config entry or any load failure. Callers then skip the
			// service, and its accessors throw.
			if (info != null)
			{
				try
				{
					traceServiceStart("Loading service assembly: Assembly: "+info.AssemblyName + "; Class: "+ info.ClassName);
                    // Loads by display name from config. A failed probe falls back to
                    // LoadComponentAssembly.
                    Assembly assembly = Assembly.Load(info.AssemblyName);

					Type serviceClass = null;
					if (info.ClassName != null)
					{
						// The class name is matched ignoring case, and no exception is thrown for
						// a missing type, so the null check that follows reports it.
						serviceClass = assembly.GetType(info.ClassName, false, true);
						if (serviceClass == null)
							throw new ApplicationException(
								ResourceStringHelper.GetServicesResourceString("class.does.not.exist", info.ClassName,
								                                               info.AssemblyName));
					}
					else
					{
						// With no class name, exactly one type in the assembly may implement the
						// interface: none or two or more is an error. GetTypes can also throw
						// ReflectionTypeLoadException, which the catch below logs.
						Type[] classes = assembly.GetTypes();
						for (int i = 0; i < classes.Length; i++)
						{
							if (type.IsAssignableFrom(classes[i]))
							{
								if (serviceClass != null)
									throw new ApplicationException(
										ResourceStringHelper.GetServicesResourceString("multiple.classes.exists",
										                                               type.FullName, info.AssemblyName));
								serviceClass = classes[i];
							}
						}
						if (serviceClass == null)
							throw new ApplicationException(
								ResourceStringHelper.GetServicesResourceString("no.classes.exist", type.FullName, info.AssemblyName));
					}

					// A public parameterless constructor is required.
					ConstructorInfo constructor = serviceClass.GetConstructor(new Type[0]);
					if (constructor != null)
						service = constructor.Invoke(null);
					else
						throw new ApplicationException(
							ResourceStringHelper.GetServicesResourceString("no.no.parameter.constructor.exists", serviceClass.FullName));
				}
				catch (Exception ex)
				{
					// Errors are logged through the proxy, since at this point the logging service
					// may not be loaded. The inner exceptions are logged down to three levels
					// deep.
					LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("error.loading.service", info.ClassName), ex);
					if (ex.InnerException != null)
					{
						LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("error.loading.service", info.ClassName), ex.InnerException);
						if (ex.InnerException.InnerException != null)
						{
							LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("error.loading.service", info.ClassName), ex.InnerException.InnerException);
							if (ex.InnerException.InnerException.InnerException != null)
							{
								LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("error.loading.service", info.ClassName), ex.InnerException.InnerException.InnerException);
							}
						}
					}
				}
			}

			return service;
		}

		private void traceServiceStart(String log)
		{		
            LoggingServiceProxy.Trace(log);		
		}



		/// <summary> Starts a service.  Does nothing if service is null. </summary>
		/// <param name="service">The service to start</param>
		private void startService(IService service)
		{
			startService(service, false);
		}

		private void startService(IService service, bool reraiseException)
		{
			// Null is ignored, so a service that failed to load is skipped without a message.
			if (service != null)
			{
				if (ServiceStarting != null)
					ServiceStarting(this, new ServiceEventArgs(service));
				try
				{
					service.Start();
					// A service is added to the list only after Start returns, so a failed start
					// leaves it out of Services and out of CanShutDown.
					services.Add(service);

					if (ServiceStarted != null)
						ServiceStarted(this, new ServiceEventArgs(service));
				}
				catch (Exception ex)
				{
					// ServiceStarting has been raised but ServiceStarted is not for a failed
					// start; listeners must not expect pairs.
					LoggingServiceProxy.Error(ResourceStringHelper.GetServicesResourceString("error.starting.service", service.Name), ex);
					if (reraiseException)
						throw;
				}
			}
		}

		/// <summary> Stops a service. </summary>
		/// <param name="service">The service to stop.</param>
		private void stopService(IService service)
		{
			if (service != null)
			{
				if (ServiceStopping != null)
					ServiceStopping(this, new ServiceEventArgs(service));

				// An exception from Stop leaves the service in the list and stops ShutDown from
				// stopping the services after it.
				service.Stop();

				if (ServiceStopped != null)
					ServiceStopped(this, new ServiceEventArgs(service));

				services.Remove(service);
			}
		}

		/// <summary>
		/// Always throws and never returns.
		/// </summary>
		private static void throwServiceUnavailable(string resourceMessage)
		{
			throw new ServiceUnavailableException(ResourceStringHelper.GetServicesResourceString(resourceMessage));
		}
		#endregion

		#region Service Path Manipulation

		private void checkServicePaths()
		{
			// Adds the Services folder and all of its sub-directories to the search paths.
			checkRequiredPath(AppEnvironment.GetServicesDirectory(), true, new List<string>());
		}

		// Make sure Services folder (and all sub-directories) to search paths.
		// This method adds the directory of the specified path to the private path
		//  and to the process path variable, and then adds all the sub-directories.
		//  This allows the app to dynamically load assemblies that are found in the
		//  private path.  Dynamically loading assemblies is important because
		//  we sometimes put core color map contributions into the Services folder.
		private void checkRequiredPath(string requiredPath, bool recurseSubDirectories, List<string> addedPrivatePaths)
		{
			// GetDirectoryName on "dir\." gives "dir", which is why callers append "." to folder
			// paths. The result is lowercase, so duplicate checks and the PATH test ignore case.
			string privatePath = Path.GetDirectoryName(requiredPath)?.ToLower();

			//the same parth could be in the list multiple times like
			// .\;.\Servcies;..\;.\Services\Services;.\Services\Services\Services;.\Services\Services\Services\Services ...
			// because of recursive calling
			if (!addedPrivatePaths.Contains(privatePath))
			{
				// AppendPrivatePath is obsolete but still changes probing for the current
				// AppDomain. Assemblies already bound are not affected.
				AppDomain.CurrentDomain.AppendPrivatePath(privatePath);
				addedPrivatePaths.Add(privatePath);

				//Not all assemblies will be loaded through the private path ie. COM Interface dynamic loads.  So this is needed in some cases.
				string pathVariable = Environment.GetEnvironmentVariable("path");
				// Paths starting with "." are relative and are left out of PATH. The test needs a
				// trailing ";", so an entry last in PATH without a ";" is added again.
				if (pathVariable != null && privatePath != null && !privatePath.StartsWith(".") && !pathVariable.ToLower().Contains(privatePath.ToLower() + ";"))
				{
					Environment.SetEnvironmentVariable("path", pathVariable + ";" + privatePath + ";");
				}

				//after adding the foldername, add all the sub directories
				if (recurseSubDirectories)
				{
					// A null directory name, such as for a root path, throws here instead of in
					// GetDirectories.
					string[] directories = Directory.GetDirectories(privatePath ?? throw new InvalidOperationException());
                    foreach (string directory in directories)
					{
						// Appending "." makes GetDirectoryName in the next call return the
						// subfolder itself rather than its parent.
						checkRequiredPath(Path.Combine(directory, "."), true, addedPrivatePaths);
					}
				}
			}
		}

		#endregion

		#region Service References/Reload

		/// <summary>
		/// Returns the service manager's configuration loaded from the config file.
		/// </summary>
		public ServiceConfiguration StartupConfig
		{
			get
			{
				return startupConfig;
			}			
		}

		/// <summary>
		/// Reloads a Service
		/// </summary>
		/// <param name="obj">Selected object</param>
		public void ReloadService(object obj)
		{
			//Reload the config in case the data service has changed		
			ServiceConfiguration config = (ServiceConfiguration)ConfigurationManager.GetSection("services");

			// Only the data service can be reloaded; any other object throws, and a null obj
			// throws NullReferenceException on GetType.
			if (obj is IDataService)
			{
				// The new service does not get InMemoryLimit or InMemoryDeleteRowLimit, unlike
				// during startup, so it keeps its own defaults.
				stopService(dataService);
				dataService = loadService(config.DataService, typeof(IDataService)) as IDataService;
			    startService(dataService);
			}
			else
			{
				throw new Exception(string.Format("Service not supported: {0}", obj.GetType()));
			}			
		}
    #endregion
	}
}
