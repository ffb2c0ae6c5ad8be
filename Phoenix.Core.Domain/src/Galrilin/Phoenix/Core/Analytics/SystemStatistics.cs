/*
 * Collects a snapshot of client machine details at construction. The constructor runs the WMI
 * queries and environment lookups once and stores the strings in fields. The properties only
 * return those fields, so the values never refresh afterwards. Each WMI value comes from QueryWmi,
 * which returns the first readable property of a WMI class, or an empty string when the query
 * fails or finds nothing.
 */
using System;
using System.Management;

namespace Galrilin.Phoenix.Core.Analytics
{
    /// <summary>
    /// Provides information about the client system.
    /// </summary>
    public class SystemStatistics
    {
        #region Constructor

        /// <summary>
        /// Create a new instance of the <see cref="SystemStatistics"/> class.
        /// </summary>
        /// <exception cref="Exception">
        /// Forwards exceptions from its used methods.
        /// </exception>
        public SystemStatistics()
        {
            _searcher = new ManagementObjectSearcher();
            // Product depends only on Utils.AppEnvironment.Is64BitProcess and is set before any
            // query runs.
            _product = Utils.AppEnvironment.Is64BitProcess ? "Phoenix" : "Phoenix 32-bit";
            GetSystemInformation();
            GetSystemMemoryInformation();
        }        

        #endregion

        #region Properties

        public string CPU
        {
            get { return _cpuType; }
        }

        public string CPUCount
        {
            get { return _logicalProcessors; }
        }

        public string HostName
        {
            get { return _hostName; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string Domain
        {
            get { return _domainName; }
        }

        public string OSName
        {
            get { return _osName; }
        }

        public string OSServicePack
        {
            get { return _osServicePack; }
        }

        public string OSVersion
        {
            get { return _osVersion; }
        }

        public string Architecture
        {
            get { return _systemType; }
        }

        public string DotNetVersion
        {
            get { return _dotNetVersion; }
        }

        public string TempDirectory
        {
            get { return _tempDirectory; }
        }

        public string ApplicationDataDirectory
        {
            get { return _appDataDirectory; }
        }

        public string Product
        {
            get { return _product; }
        }
     
        #endregion

        #region Private methods

        private void GetSystemInformation()
        {
            //Processor
            _cpuType = QueryWmi("Win32_Processor", "Description");
            // Each call issues its own query, so Win32_Processor is searched twice; with several
            // processor instances only the first one's values are read.
            _logicalProcessors = QueryWmi("Win32_Processor", "NumberOfLogicalProcessors");

            _systemType = QueryWmi("Win32_ComputerSystem", "SystemType"); // 64, 32


            // OS
            _osName = QueryWmi("Win32_OperatingSystem", "Caption"); //Windows 7
            _osVersion = QueryWmi("Win32_OperatingSystem", "Version"); //6.1.7600
            _osServicePack = QueryWmi("Win32_OperatingSystem", "CSDVersion"); //"Service Pack 1"            

            _hostName = QueryWmi("Win32_ComputerSystem", "Name");
            _userName = QueryWmi("Win32_ComputerSystem", "UserName");
            _domainName = QueryWmi("Win32_ComputerSystem", "Domain");
          
            // GetEnvironmentVariable returns null for an unset variable, so these fields can
            // become null rather than the empty string they start with.
            _tempDirectory = Environment.GetEnvironmentVariable("TEMP");
            _appDataDirectory = Environment.GetEnvironmentVariable("APPDATA");

            // Environment.Version reports the common language runtime version of the running
            // process.
            _dotNetVersion = Environment.Version.ToString();
        }

        private void GetSystemMemoryInformation()
        {            
            QueryWmi("Win32_ComputerSystem", "TotalPhysicalMemory");
                        
            QueryWmi("Win32_OperatingSystem", "FreePhysicalMemory");
        }

        /// <summary>
        /// Runs SELECT * over the given class in root\CIMV2 and returns the named property of the
        /// first instance whose read does not throw; a null property value gives an empty string.
        /// </summary>
        private string QueryWmi(string wmiClassName, string value)
        {
            try
            {
                // Each call replaces _searcher, so after construction it holds the searcher of the
                // last query.
                _searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM " + wmiClassName);
                foreach (var o in _searcher.Get())
                {
                    var managementObject = (ManagementObject)o;
                    // A failed property read, such as an unknown property name, moves on to the
                    // next instance instead of ending the query.
                    try
                    {
                        return managementObject.GetPropertyValue(value)?.ToString()?? string.Empty;
                    }
                    catch { }
                }
            }
            catch (ManagementException)
            {
            }
            // Reached when the class has no instances, every read failed, or the search threw
            // ManagementException; other exception types propagate to the constructor.
            return string.Empty;
        }
        #endregion

        #region Member variables
        private ManagementObjectSearcher _searcher;
        private readonly string _product;
        private string _cpuType = string.Empty;
        private string _logicalProcessors = string.Empty;
        private string _hostName = string.Empty;
        private string _userName = string.Empty;
        private string _domainName = string.Empty;
        private string _osName = string.Empty;
        private string _osServicePack = string.Empty;
        private string _osVersion = string.Empty;
        private string _systemType = string.Empty;
        private string _dotNetVersion = string.Empty;
        private string _tempDirectory = string.Empty;
        private string _appDataDirectory = string.Empty;
    #endregion
    }
}
