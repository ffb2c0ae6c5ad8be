/*
 * Reads the services section of the application configuration file into a ServiceConfiguration
 * object. The .NET configuration system passes the section's XML node to
 * ServiceConfigHandler.Create. Create reads two attributes on the section itself and looks up one
 * child element per service for its class and assembly names. It then calls helpers that read
 * extra attributes from particular service elements. ServiceConfiguration keeps the results as
 * settable properties with defaults, and ServiceConfigurationInfo pairs a class name with an
 * assembly name for one service.
 */
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Galrilin.Phoenix.Core.Services.Configuration
{
    /// <summary>
    /// The configuration system creates section handlers by type through their parameterless
    /// constructor, which is why this empty one exists.
    /// </summary>
    public class ServiceConfigHandler : IConfigurationSectionHandler
    {
        public ServiceConfigHandler()
        {
            
        }
        
        /// <summary>
        /// parent and configContext are ignored, so every call builds a new configuration from this
        /// section alone. Exceptions from bool.Parse or from a service element without an assembly
        /// attribute pass out of Create.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            ServiceConfiguration config = new ServiceConfiguration();

            bool bind;
            // A missing or unparsable value, such as "yes", leaves the default false.
            if (section.Attributes["bindSubDirectories"] != null && bool.TryParse(section.Attributes["bindSubDirectories"].Value, out bind))
            {
                config.BindSubDirectories = bind;
            }

            if (section.Attributes["tempDirectoryRoot"] != null)
            {
                // Environment variables are expanded, e.g. "%TEMP%\work" becomes the user's temp
                // path followed by "\work"; unknown variables are left as written.
                config.RootTempDirectory = System.Environment.ExpandEnvironmentVariables(section.Attributes["tempDirectoryRoot"].Value);
            }


            // Each of these properties stays null when its element is absent from the section.
            config.LoggingService = getConfigInfo(section, "loggingService");
            config.AuthenticationService = getConfigInfo(section, "authenticationService");
            config.ConfigurationService = getConfigInfo(section, "configService");
            config.DataService = getConfigInfo(section, "dataService");
            config.DataGridService = getConfigInfo(section, "dataGridService");
            config.LibraryService = getConfigInfo(section, "libraryService");
            config.PrintingService = getConfigInfo(section, "printingService");
            config.EventingService = getConfigInfo(section, "eventingService");
            config.ChartingService = getConfigInfo(section, "chartingService");
            config.DiagrammingService = getConfigInfo(section, "diagrammingService");
            config.HelpService = getConfigInfo(section, "helpService");

            // The helpers run after the plain lookups; two of them assign AuthenticationService
            // and DataService again from the same elements, giving the same values.
            getLicensingServiceInfo(section, config);
            // Both this helper and the licensing one write PerformLicensingNetworkBroadcast from
            // their noBroadcast attribute; because this one runs second, an authenticationService
            // value overrides a licensingService value.
            getAuthenticationServiceInfo(section, config);
            getJobManagementServiceInfo(section, config);
            getDataServiceInfo(section, config);
            getObjectBrowserServiceInfo(section, config);
            getPresentationServiceInfo(section, config);
            getPlottingServiceInfo(section,config);
            getPluginServiceInfo(section, config);

            return config;
        }

        /// <summary>
        /// Returns null when the element is absent. class is optional and may be null, but assembly
        /// is required: without it, reading .Value throws NullReferenceException.
        /// </summary>
        private ServiceConfigurationInfo getConfigInfo(XmlNode section, string nodeName)
        {
            ServiceConfigurationInfo serviceInfo = null;

            // A bare element name selects direct children of the section only, so an element of
            // the same name nested deeper is not found.
            XmlNode serviceNode = section.SelectSingleNode(nodeName);
            if (serviceNode != null)
            {
                string className = null;
                if (serviceNode.Attributes["class"] != null)
                    className = serviceNode.Attributes["class"].Value;
                string assemblyName = serviceNode.Attributes["assembly"].Value;

                serviceInfo = new ServiceConfigurationInfo(className, assemblyName);
            }

            return serviceInfo;
        }

        /// <summary>
        /// noBroadcast="true" sets the broadcast flag to false, and "false" sets it to true. An
        /// absent attribute leaves the default false. A value bool.Parse rejects throws
        /// FormatException.
        /// </summary>
        private void getLicensingServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.LicensingService = getConfigInfo(section, "licensingService");

            XmlNode node = section.SelectSingleNode("licensingService");
            if (node != null)
            {
                XmlAttribute attr = node.Attributes["noBroadcast"];
                if (attr != null)
                    config.PerformLicensingNetworkBroadcast = !bool.Parse(attr.Value);
            }
        }

        private void getAuthenticationServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.AuthenticationService = getConfigInfo(section, "authenticationService");

            XmlNode node = section.SelectSingleNode("authenticationService");
            if (node != null)
            {
                XmlAttribute attr = node.Attributes["noBroadcast"];
                if (attr != null)
                    config.PerformLicensingNetworkBroadcast = !bool.Parse(attr.Value);
            }
        }

        /// <summary>
        /// Each attribute overrides its ServiceConfiguration default only when present. useRemoting
        /// and useThreadedJobMonitoring default to true, useLocalConfigFile to false. bool.Parse
        /// accepts only true or false in any case and throws FormatException on anything else.
        /// </summary>
        private void getJobManagementServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.JobManagementService = getConfigInfo(section, "jobManagementService");

            XmlNode node = section.SelectSingleNode("jobManagementService");
            if (node != null)
            {
                XmlAttribute attr = node.Attributes["useLocalConfigFile"];
                if (attr != null)
                    config.UseLocalJobManagementConfig = bool.Parse(attr.Value);

                attr = node.Attributes["useRemoting"];
                if (attr != null)
                    config.UseJobManagementRemoting = bool.Parse(attr.Value);

                attr = node.Attributes["jobQueueType"];
                // Stored as raw text without any check of the value.
                if (attr != null)
                    config.NonRemotingJobQueueType = attr.Value;

                attr = node.Attributes["useThreadedJobMonitoring"];
                if (attr != null)
                    config.UseThreadedJobMonitoring = bool.Parse(attr.Value);
            }
        }

        private void getObjectBrowserServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.ObjectBrowserService = getConfigInfo(section, "objectBrowserService");

            // check for repository type and job processing
            XmlNode node = section.SelectSingleNode("objectBrowserService");
            if (node != null)
            {
                XmlAttribute attr = node.Attributes["repositoryType"];
                // The RepositoryTypeName setter trims the value, e.g. " Local " is stored as
                // "Local".
                if (attr != null)
                    config.RepositoryTypeName = attr.Value;

                // what mode is the object browser to operate in
                attr = node.Attributes["jobProcessingMode"];
                if (attr != null)
                {
                    bool jobMode;
                    // Only a parsable true switches to JobProcessing; false or an unparsable value
                    // leaves the mode as it is, which on a new instance is the enum's zero value.
                    if (bool.TryParse(attr.Value, out jobMode))
                        if (jobMode)
                            config.ObjectBrowserServiceMode = ObjectBrowserServiceMode.JobProcessing;
                }

                // deduce the repository format type
                attr = node.Attributes["repositoryFormatType"];
                if (attr != null)
                {
                    try
                    {
                        // The name is matched case-insensitively. An unknown name throws, the
                        // exception is swallowed here, and the format keeps its previous value.
                        config.RepositoryFormatType = (RepositoryFormatType)Enum.Parse(typeof(RepositoryFormatType), attr.Value, true);
                    }
                    catch (Exception)
                    {
                    }
                }

                attr = node.Attributes["saveUnmodifiedObjects"];
                // Unlike repositoryFormatType, an invalid value here throws FormatException out of
                // Create.
                if (attr != null)
                    config.SaveUnmodifiedObjects = Boolean.Parse(attr.Value);

                attr = node.Attributes["jobSandboxDirectory"];
                if (attr != null)
                    config.JobSandboxDirectory = attr.Value;

                attr = node.Attributes["repositoryDirectory"];
                if (attr != null)
                    config.RepositoryDirectory = AppEnvironment.UpdateEnvironmentVariablesInPath(attr.Value);
            }
        }

        /// <summary>
        /// Attributes that int.TryParse rejects are ignored and the defaults of 10000 in-memory
        /// rows and 1000 deleted rows remain; zero or negative numbers are stored as written.
        /// </summary>
        private void getDataServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.DataService = getConfigInfo(section, "dataService");

            XmlNode node = section.SelectSingleNode("dataService");
            if (node != null)
            {
                XmlAttribute attr = node.Attributes["inMemoryLimit"];
                int value;
                if (attr != null && int.TryParse(attr.Value, out value))
                    config.InMemoryRowLimit = value;

                attr = node.Attributes["deletedRowLimit"];
                if (attr != null && int.TryParse(attr.Value, out value))
                    config.DeletedRowLimit = value;
            }
        }

        private void getPluginServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.PluginService = getConfigInfo(section, "pluginService");

            XmlNode node = section.SelectSingleNode("pluginService");
            if (node != null)
            {
                // The attribute is stored as one raw string; it is not split into separate
                // directories here.
                XmlAttribute attr = node.Attributes["searchDirectories"];
                if (attr != null)
                    config.PluginSearchDirectories = attr.Value;
            }
        }

        private void getPlottingServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            config.PlottingService = getConfigInfo(section, "plottingService");

            XmlNode node = section.SelectSingleNode("plottingService");
            if (node != null)
            {
                // Stored without environment-variable expansion, unlike repositoryDirectory.
                XmlAttribute attr = node.Attributes["plotDefinitionDirectory"];
                if (attr != null)
                    config.SystemPlotDirectory = attr.Value;
            }
        }
        
        
        
        /// <summary>
        /// Unlike the other services, presentationService elements under presentationServices are
        /// all kept, in document order, and the list is appended to rather than replaced.
        /// </summary>
        private void getPresentationServiceInfo(XmlNode section, ServiceConfiguration config)
        {
            // get the collection of PresentationService elements and create a ServiceConfigurationInfo for each
            XmlNodeList presentationServiceNodes = section.SelectNodes("presentationServices/presentationService");
            foreach (XmlNode serviceNode in presentationServiceNodes)
            {
                string className = null;
                if (serviceNode.Attributes["class"] != null)
                    className = serviceNode.Attributes["class"].Value;
                // assembly is required here too; a missing attribute throws
                // NullReferenceException.
                string assemblyName = serviceNode.Attributes["assembly"].Value;

                ServiceConfigurationInfo serviceInfo = new ServiceConfigurationInfo(className, assemblyName);
                config.PresentationServices.Add(serviceInfo);

                // is this the default presentation service provider?
                if (serviceNode.Attributes["default"] != null && string.Compare(serviceNode.Attributes["default"].Value, "true", true) == 0)
                    config.DefaultPresentationService = serviceInfo;

                System.Xml.XmlAttribute useConsoleModeAttribute = serviceNode.Attributes["useConsoleMode"];
                bool useConsoleMode;
                // UseConsoleMode is a single setting for all entries, so the last element with a
                // valid useConsoleMode value decides it.
                if (useConsoleModeAttribute != null && bool.TryParse(useConsoleModeAttribute.Value, out useConsoleMode))
                {
                    config.UseConsoleMode = useConsoleMode;    
                }
                
            }
        }

    }
    /// <summary>
    /// Holds the settings ServiceConfigHandler fills in. Many setters assign only when the value
    /// differs, and no side effect accompanies a change.
    /// </summary>
    public class ServiceConfiguration
    {
        /// <summary>
        /// Created in the constructor and exposed without a setter, so entries are added to this
        /// one list.
        /// </summary>
        private readonly IList<ServiceConfigurationInfo> presentationServices;
        
        public ServiceConfiguration()
        {
            presentationServices = new List<ServiceConfigurationInfo>();
        }

        /// <summary>
        /// Stays empty unless the section sets tempDirectoryRoot.
        /// </summary>
        private string rootTempDirectory = string.Empty;

        public string RootTempDirectory
        {
            get { return rootTempDirectory; }
            set { rootTempDirectory = value; }
        }
        
        private bool bindSubDirectories = false;
        
        public bool BindSubDirectories
        {
            get { return bindSubDirectories; }
            set
            {
                if (value != bindSubDirectories)
                {
                    bindSubDirectories = value;
                }
            }
        }

        private ServiceConfigurationInfo configurationService;

        public ServiceConfigurationInfo ConfigurationService
        {
            get { return configurationService; }
            set { configurationService = value; }
        }
        private ServiceConfigurationInfo chartingService;

        public ServiceConfigurationInfo ChartingService
        {
            get { return chartingService; }
            set { chartingService = value; }
        }
        private ServiceConfigurationInfo pluginService;

        public ServiceConfigurationInfo PluginService
        {
            get { return pluginService; }
            set { pluginService = value; }
        }
        private ServiceConfigurationInfo dataService;

        public ServiceConfigurationInfo DataService
        {
            get { return dataService; }
            set { dataService = value; }
        }

        private ServiceConfigurationInfo helpService;

        public ServiceConfigurationInfo HelpService
        {
            get { return helpService; }
            set { helpService = value; }
        }

        private ServiceConfigurationInfo dataGridService;

        public ServiceConfigurationInfo DataGridService
        {
            get { return dataGridService; }
            set { dataGridService = value; }
        }

        private ServiceConfigurationInfo objectBrowserService;

        public ServiceConfigurationInfo ObjectBrowserService
        {
            get { return objectBrowserService; }
            set { objectBrowserService = value; }
        }

        private ServiceConfigurationInfo licensingService;

        public ServiceConfigurationInfo LicensingService
        {
            get { return licensingService; }
            set { licensingService = value; }
        }
        private ServiceConfigurationInfo loggingService;
        private ServiceConfigurationInfo authenticationService;
        private ServiceConfigurationInfo libraryService;
        
        public ServiceConfigurationInfo LibraryService
        {
            get { return libraryService; }
            set { libraryService = value; }
        }
        
        private ServiceConfigurationInfo plottingService;

        public ServiceConfigurationInfo PlottingService
        {
            get { return plottingService; }
            set { plottingService = value; }
        }
        
        private ServiceConfigurationInfo printingService;

        public ServiceConfigurationInfo PrintingService
        {
            get { return printingService; }
            set { printingService = value; }
        }


        public ServiceConfigurationInfo LoggingService
        {
            get { return loggingService; }
            set { loggingService = value; }
            
        }

        public ServiceConfigurationInfo AuthenticationService
        {
            get { return authenticationService; }
            set { authenticationService = value; }
        }
        private ServiceConfigurationInfo eventingService;

        public ServiceConfigurationInfo EventingService
        {
            get { return eventingService; }
            set { eventingService = value; }
        }
        private ServiceConfigurationInfo diagrammingService;

        public ServiceConfigurationInfo DiagrammingService
        {
            get { return diagrammingService; }
            set { diagrammingService = value; }
        }

        private ServiceConfigurationInfo jobManagementService;

        public ServiceConfigurationInfo JobManagementService
        {
            get { return jobManagementService; }
            set { jobManagementService = value; }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so callers can add or remove entries.
        /// </summary>
        public IList<ServiceConfigurationInfo> PresentationServices
        {
            get { return presentationServices; }
        }
        
        private ServiceConfigurationInfo defaultPresentationService;

        /// <summary>
        /// Null when no presentation service element is marked default.
        /// </summary>
        public ServiceConfigurationInfo DefaultPresentationService
        {
            get { return defaultPresentationService; }
            set { defaultPresentationService = value; }
        }

        /// <summary>
        /// Null until the object browser element supplies repositoryType.
        /// </summary>
        private string repositoryTypeName = null;
        private ObjectBrowserServiceMode objectBrowserServiceMode;
        public string RepositoryTypeName
        {
            get { return repositoryTypeName; }
            set
            {
                // Because the value is trimmed, assigning null throws NullReferenceException.
                repositoryTypeName = value.Trim();
            }
        }
        
        private bool useConsoleMode = false;

        public bool UseConsoleMode
        {
            get { return useConsoleMode; }
            set
            {
                if (value != useConsoleMode)
                {
                    useConsoleMode = value;
                }
            }
        }

        private bool useLocalJobManagementConfig = false;

        public bool UseLocalJobManagementConfig
        {
            get { return useLocalJobManagementConfig; }
            set
            {
                if (value != useLocalJobManagementConfig)
                {
                    useLocalJobManagementConfig = value;
                }
            }
        }

        /// <summary>
        /// True unless a useRemoting attribute says otherwise.
        /// </summary>
        private bool useJobManagementRemoting = true;

        public bool UseJobManagementRemoting
        {
            get { return useJobManagementRemoting; }
            set
            {
                if (value != useJobManagementRemoting)
                {
                    useJobManagementRemoting = value;
                }
            }
        }

        /// <summary>
        /// Defaults to false; only a noBroadcast attribute changes it, with its value inverted.
        /// </summary>
        private bool performLicensingNetworkBroadcast;

        public bool PerformLicensingNetworkBroadcast
        {
            get { return performLicensingNetworkBroadcast; }
            set
            {
                if (value != performLicensingNetworkBroadcast)
                {
                    performLicensingNetworkBroadcast = value;
                }
            }
        }

        private bool useThreadedJobMonitoring = true;

        public bool UseThreadedJobMonitoring
        {
            get { return useThreadedJobMonitoring; }
            set
            {
                if (value != useThreadedJobMonitoring)
                {
                    useThreadedJobMonitoring = value;
                }
            }
        }

        private string nonRemotingJobQueueType = String.Empty;

        public string NonRemotingJobQueueType
        {
            get { return nonRemotingJobQueueType; }
            set
            {
                if (value != nonRemotingJobQueueType)
                {
                    nonRemotingJobQueueType = value;
                }
            }
        }


        private string systemPlotDirectory = String.Empty;

        public string SystemPlotDirectory
        {
            get { return systemPlotDirectory; }
            set
            {
                if (value != systemPlotDirectory)
                {
                    systemPlotDirectory = value;
                }
            }
        }

        /// <summary>
        /// Null rather than empty when the plugin element has no searchDirectories attribute.
        /// </summary>
        private string pluginSearchDirectories = null;

        public string PluginSearchDirectories
        {
            get { return pluginSearchDirectories; }
            set
            {
                if (value != pluginSearchDirectories)
                {
                    pluginSearchDirectories = value;
                }
            }
        }



        public ObjectBrowserServiceMode ObjectBrowserServiceMode
        {
            get { return objectBrowserServiceMode; }
            set
            {
                if (value != objectBrowserServiceMode)
                {
                    objectBrowserServiceMode = value;
                }
            }
        }


        private RepositoryFormatType repositoryFormatType;

        public RepositoryFormatType RepositoryFormatType
        {
            get { return repositoryFormatType; }
            set 
            {
                if (value != repositoryFormatType)
                {
                    repositoryFormatType = value; 
                }
            }
        }

        private bool saveUnmodifiedObjects;

        public bool SaveUnmodifiedObjects
        {
            get { return saveUnmodifiedObjects; }
            set { saveUnmodifiedObjects = value; }
        }


        private string repositoryDirectory = string.Empty;

        /// <summary>
        /// On a read while the value is still empty, it is set to the user app data directory plus
        /// "Repository.Repository" and stored, so later reads return that same path. Assigning
        /// string.Empty makes the next read compute it again.
        /// </summary>
        public string RepositoryDirectory
        {
            get
            {
                if (repositoryDirectory == string.Empty)
                    repositoryDirectory = Path.Combine(AppEnvironment.GetUserAppDataDirectory(),
                                                       "Repository.Repository");
                return repositoryDirectory;
            }
            set
            {
                if (value != repositoryDirectory)
                {
                    repositoryDirectory = value;
                }
            }
        }


        /// <summary>
        /// Stored as given, with no expansion or default path.
        /// </summary>
        private string jobSandboxDirectory = string.Empty;

        public string JobSandboxDirectory
        {
            get { return jobSandboxDirectory; }
            set 
            {
                if (value != jobSandboxDirectory)
                {
                    jobSandboxDirectory = value; 
                }
            }
        }

        private int deletedRowLimit = 1000;

        public int DeletedRowLimit
        {
            get { return deletedRowLimit; }
            set { deletedRowLimit = value; }
        }

        private int inMemoryLimit = 10000;

        public int InMemoryRowLimit
        {
            get { return inMemoryLimit; }
            set { inMemoryLimit = value; }
        }
    }

    /// <summary>
    /// Names one service implementation and cannot be changed after construction. ClassName may be
    /// null when the element has no class attribute, while the handler always passes an
    /// AssemblyName read from the element.
    /// </summary>
    public class ServiceConfigurationInfo
    {
        private string className;
        private string assemblyName;

        public ServiceConfigurationInfo(string className, string assemblyName)
        {
            this.className = className;
            this.assemblyName = assemblyName;
        }

        public string ClassName
        {
            get { return className; }
        }

        public string AssemblyName
        {
            get { return assemblyName; }
        }
    }
}
