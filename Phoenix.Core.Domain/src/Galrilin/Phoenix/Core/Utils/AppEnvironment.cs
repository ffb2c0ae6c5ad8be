using System;
using System.IO;
using System.Reflection;
using System.Text;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.UI;
using Environment = System.Environment;
using Icon = System.Drawing.Icon;


namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// This class contains global variables and utilities to streamline coding and
    /// reduce duplication and hard-coding.
    /// Variables are not thread-safe.
    /// </summary>
    public class AppEnvironment
    {
        private static string _applicationName = "Phoenix";

        /// <summary>
        /// Built once when the type initializes, from the value of ApplicationName at that moment.
        /// Setting ApplicationName later does not change this folder, but it does change the temp
        /// folder from GetTempDirectory, so the two can end up under different names.
        /// </summary>
        private static readonly string _configBaseDirectory = @"Quavevel" + Path.DirectorySeparatorChar + AppEnvironment.ApplicationName + Path.DirectorySeparatorChar;
        private static readonly string _comSharedDirectory = @"Com" + Path.DirectorySeparatorChar;
        private static readonly string _pluginExtendedDirectory = @"Plugins" + Path.DirectorySeparatorChar;
        private static readonly string _pluginBaseDirectory = @"System" + Path.DirectorySeparatorChar;
        private static readonly string _servicesDirectory = @"Services" + Path.DirectorySeparatorChar;
        private static readonly string _loggingDirectory = @"Logs" + Path.DirectorySeparatorChar;
        private static readonly string _libraryDirectory = @"Lib" + Path.DirectorySeparatorChar;
        private static readonly string _validationProductsDirectory = @"Validation Product" + Path.DirectorySeparatorChar;
        private static readonly string _validationProductsTemplateDocumentsDirectory = @"Template Documents" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Shared by all threads without a lock on reads. The setter locks only on the instance
        /// being replaced.
        /// </summary>
        private static ApplicationContext _applicationContext;

        // Set our private AssemblyName object with the one from our entry assembly.

        public static readonly AssemblyName ApplicationAssemblyName = System.Reflection.Assembly.GetCallingAssembly().GetName();

        /// <summary>
        /// Gets the Version from the application assemply
        /// </summary>
        public static Version ApplicationVersion
        {
            // Reads the value set in the static constructor. Field initializers run before the
            // static constructor body, so the calling-assembly value from the initializer is
            // always replaced.
            get { return ApplicationAssemblyName.Version; }
        }

        #region Constructor

        /// <summary>
        /// Private so the type is used only through its static members.
        /// </summary>
        private AppEnvironment() { }

        static AppEnvironment()
        {
            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, for example under some test hosts or COM hosts. Falling back to this
            // library's own assembly keeps the name and version non-null.
            ApplicationAssemblyName = ( System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly() ).GetName();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the name of the application
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                // The lock keeps a read and a concurrent write from interleaving. It does not make
                // the cached _configBaseDirectory follow a later change.
                lock ( typeof( AppEnvironment ) )
                {
                    return _applicationName;
                }
            }
            set
            {
                lock ( typeof( AppEnvironment ) )
                {
                    _applicationName = value;
                }
            }
        }

        /// <summary>
        /// Indicates if the application instance invoke is required from the current thread.  This property uses the application's main Form/application context.
        /// </summary>
        public static bool InvokeRequired
        {
            // Without a context, a background thread is taken to need marshalling and a foreground
            // thread is not. With a context but no main form yet, the result is false.
            get { return ( ( _applicationContext != null && _applicationContext.CurrentMainForm != null && _applicationContext.CurrentMainForm.InvokeRequired ) || ( _applicationContext == null && System.Threading.Thread.CurrentThread.IsBackground ) ); }
        }

        /// <summary>
        /// Gets/Sets the ApplicationContext object of the application
        /// </summary>
        public static ApplicationContext ApplicationContext
        {
            get
            {
                return _applicationContext;
            }
            set
            {
                // A null instance cannot be locked, so the first assignment goes straight to the
                // field. Later assignments lock on the old instance, which does not block readers
                // of the getter.
                if ( _applicationContext != null )
                {
                    lock ( _applicationContext )
                    {
                        _applicationContext = value;
                    }
                }
                else
                {
                    _applicationContext = value;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the base directory for the current application.
        /// </summary>
        /// <returns></returns>
        public static string GetBaseDirectory()
        {
            Uri uri = new Uri( ( Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly() ).CodeBase );
            return Path.GetDirectoryName( uri.LocalPath );
        }

        /// <summary>
        /// Returns a user-specific Phoenix logging directory.
        /// </summary>
        /// <returns>The local path to the logging directory</returns>
        public static string GetLoggingDirectory()
        {
            // The logs live under the per-user roaming folder, so each user gets a separate log
            // directory.
            string loggingDirectory = Path.Combine( GetUserAppDataDirectory(), _loggingDirectory );

            // CreateDirectory does nothing if the folder already exists, so calling this on every
            // lookup is harmless. It throws if the folder cannot be created, for example when
            // access is denied.
            Directory.CreateDirectory( loggingDirectory );

            return loggingDirectory;
        }

        /// <summary>
        /// Returns the common application data directory on the local machine.
        /// </summary>
        /// <returns>The local path to the configuration directory</returns>
        public static string GetCommonAppDataDirectory()
        {
            // CommonApplicationData is machine-wide and shared by every user of the machine.
            string configDirectory = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), _configBaseDirectory );

            Directory.CreateDirectory( configDirectory );

            return configDirectory;
        }


        /// <summary>
        /// Returns a common Phoenix configuration directory.
        /// </summary>
        /// <returns>The local path to the configuration directory</returns>
        /// <see cref="GetCommonAppDataDirectory"/>
        public static string GetCommonConfigDirectory()
        {
            // Creating the parent through GetCommonAppDataDirectory first is redundant with the
            // call below, because CreateDirectory also builds any missing parents.
            string configDirectory = Path.Combine( GetCommonAppDataDirectory(), "Config" + Path.DirectorySeparatorChar);

            Directory.CreateDirectory( configDirectory );

            return configDirectory;
        }


        /// <summary>
        /// This method will return a path where the Phoenix temporary files are stored.
        /// The temporary directory path is SystemTempPath/Phoenix/.
        /// </summary>
        /// <returns>the temporary directory path that was created.</returns>
        public static string GetTempDirectory()
        {
            return GetTempDirectory( string.Empty );
        }

        /// <summary>
        /// This method will return a [provided path] path where the Phoenix temporary files are stored.
        /// The temporary directory path is [provided path]/Phoenix/, or SystemTempPath/Phoenix/ if no path is provided.
        /// </summary>
        /// <param name="rootPath"></param>
        /// <returns>the temporary directory path that was created.</returns>
        public static string GetTempDirectory( string rootPath )
        {
            // A null or empty root falls back to the system temp path. Example: a root of
            // "D:\Work" with the default name gives "D:\Work\Phoenix". The name is read on every
            // call, so it follows changes to ApplicationName.
            string tempDirectory = Path.Combine( String.IsNullOrEmpty( rootPath ) ? Path.GetTempPath() : rootPath, ApplicationName );

            Directory.CreateDirectory( tempDirectory );

            return tempDirectory;
        }


        /// <summary>
        /// Returns a user-specific Phoenix configuration directory.
        /// </summary>
        /// <returns>The local path to the configuration directory</returns>
        public static string GetUserAppDataDirectory()
        {
            string configDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                _configBaseDirectory);

            Directory.CreateDirectory(configDirectory);

            return configDirectory;
        }

        /// <summary>
        /// Returns a user-specific Phoenix configuration directory.
        /// </summary>
        /// <returns>The local path to the configuration directory</returns>
        public static string GetUserConfigDirectory()
        {
            // Unlike the other folder names, this one has no trailing separator, so the returned
            // path does not end in one.
            string configDirectory = Path.Combine( GetUserAppDataDirectory(), "Configuration" );

            Directory.CreateDirectory( configDirectory );

            return configDirectory;
        }


        /// <summary>
        /// Returns the directory in the application base directory for services
        /// </summary>
        /// <returns>The local path to the services directory</returns>
        public static string GetServicesDirectory()
        {
            string servicesDirectory = Path.Combine( GetBaseDirectory(), _servicesDirectory );

            Directory.CreateDirectory( servicesDirectory );

            return servicesDirectory;
        }

        /// <summary> 
        /// Returns the directory used to store system plugins in the application base directory for services
        /// </summary>
        /// <returns>The local path to the plugin directory.</returns>
        public static string GetBasePluginDirectory()
        {
            string servicesDirectory = Path.Combine( GetBaseDirectory(), _pluginBaseDirectory );

            Directory.CreateDirectory( servicesDirectory );

            return servicesDirectory;
        }

        /// <summary>
        /// Returns the directory used to store system COM stuff in the application base directory for services.
        /// </summary>
        /// <returns>The local path to the COM directory.</returns>
        public static string GetComSharedDirectory()
        {
            // This folder is not created here. Callers must handle its absence.
            return Path.Combine( GetBaseDirectory(), _comSharedDirectory );
        }

        /// <summary>
        /// Returns the directory used to store plugins in the application base directory.
        /// </summary>
        /// <returns>The local path to the plugin directory</returns>
        public static string GetExtendedPluginDirectory()
        {
            string pluginDirectory = Path.Combine( GetBaseDirectory(), _pluginExtendedDirectory );

            Directory.CreateDirectory( pluginDirectory );

            return pluginDirectory;
        }

        /// <summary>
        /// Returns the directory used to store libraries in the application base directory.
        /// </summary>
        /// <returns>The local path to the library directory.</returns>
        public static string GetLibraryDirectory()
        {
            string pluginDirectory = Path.Combine( GetBaseDirectory(), _libraryDirectory );

            Directory.CreateDirectory( pluginDirectory );

            return pluginDirectory;
        }

        /// <summary>
        /// Returns the directory used to store Validation Products in the application base directory.
        /// </summary>
        /// <returns>The local path to the Validation Products directory</returns>
        public static string GetValidationProductsDirectory()
        {
            // This folder is not created here either. The path ends in a separator because the
            // constant does.
            return Path.Combine( GetBaseDirectory(), _validationProductsDirectory );
        }

        /// <summary>
        /// Returns the directory used to store the Template Documents directory in the Validation Products directory.
        /// Val Invoice Template, Val Summary Table Template, Val Summary Report Template
        /// </summary>
        /// <returns>The local path to the Template Documents directory</returns>
        public static string GetValidationProductsTemplateDocumentsDirectory( string valType )
        {
            // valType is joined with a space in front of the folder name. Example: "Val Invoice"
            // gives "...\Validation Product\Val Invoice Template Documents\". A null valType
            // yields " Template Documents\".
            return Path.Combine( GetBaseDirectory(), _validationProductsDirectory, valType + " " + _validationProductsTemplateDocumentsDirectory );
        }

        /// <summary>
        /// Replaces the environment variables in within the path with the value of each variable.
        /// </summary>
        /// <param name="path">The path to alter.</param>
        /// <returns>The updated path.</returns>
        public static string UpdateEnvironmentVariablesInPath( string path )
        {
            string replacedPath = path;

            // A path without '%' is returned unchanged. A null path throws NullReferenceException
            // here.
            if ( path.Contains( "%" ) )
            {
                // Only the exact-case form "%Name%" and the all-uppercase form are replaced.
                // Example: with TEMP=C:\T, both "%TEMP%\a" and "%Temp%\a" become "C:\T\a" only if
                // the variable's key is spelled TEMP or Temp respectively. Unknown variables stay
                // as written.
                foreach ( object key in Environment.GetEnvironmentVariables().Keys )
                {
                    string variable = key as string;
                    if ( variable != null )
                    {
                        string upperVariable = variable.ToUpper(); // Environment variables seem to be case-sensitive in Windows XP.
                        // The environment block is read again for every key, so a variable changed
                        // during the loop may be picked up part-way through.
                        string variableText = Environment.GetEnvironmentVariables()[key] as string;

                        replacedPath = replacedPath.Replace( "%" + upperVariable + "%", variableText );
                        replacedPath = replacedPath.Replace( "%" + variable + "%", variableText );
                    }
                }
            }

            return replacedPath;
        }

        /// <summary>
        /// This method returns the this OS's PATH without the current base directory of this app; this allows for greater isolation allowing other instances of Phoenix to operate
        /// in the same OS.
        /// </summary>
        /// <returns></returns>
        public static string GetCleanPath()
        {

            // Only the stored machine and user PATH values from the registry are read, not this
            // process's current PATH. A missing value becomes an empty string in the
            // concatenation.
            string originalPath = System.Environment.GetEnvironmentVariable( "path", EnvironmentVariableTarget.Machine ) + ";" +
                                    System.Environment.GetEnvironmentVariable( "path", EnvironmentVariableTarget.User );
            string baseDir = GetBaseDirectory();
            string newPath = "";
            string[] dirStrings = originalPath.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );
            System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();

            foreach ( string dirString in dirStrings )
            {
                // The match is a case-insensitive substring test, so any folder below the base
                // directory is dropped too. Duplicates are compared case-insensitively, and the
                // first spelling is kept. Example: "C:\A;c:\a;C:\App\bin" with base "C:\App" gives
                // "C:\A".
                if ( ( dirString.Length > 0 ) &&
                        ( !dirString.ToLower().Contains( baseDir.ToLower() ) ) &&
                       ( !items.Contains( dirString.ToLower() ) ) )
                {
                    newPath += ( newPath.Length > 0 ? ";" : "" ) + dirString;
                    items.Add( dirString.ToLower() );
                }
            }
            return newPath;
        }

        public static string GetCompleteApplicationName()
        {
            StringBuilder stringBuilder = new System.Text.StringBuilder();
            // The result is an empty string when the licensing service is not available.
            if ( ServiceManager.IsLicensingServiceAvailable )
            {
                stringBuilder.Append( ServiceManager.LicensingService.GetHighestLicensedApplicationName() );
            }
            return stringBuilder.ToString();
        }

        #endregion

        #region 64-bit managed operating system functions

        /// <summary>
        /// Check if the process is 64-bit
        /// </summary>
        public static bool Is64BitProcess
        {
            // IntPtr is 8 bytes only in a 64-bit process.
            get { return ( IntPtr.Size == 8 ); }
        }

        private static string _programFilesx86 = string.Empty;

        /// <summary>
        /// Gets the 32-bit program files directory, whether the process is 64-bit or 32-bit.
        /// </summary>
        public static string ProgramFilesx86
        {
            get
            {
                // The value is cached once it is non-empty. If the variable is missing, the result
                // is null or empty and the lookup is repeated on the next read.
                if ( String.IsNullOrEmpty( _programFilesx86 ) )
                {
                    // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process running on 64-bit
                    // Windows. In that case, and in a 64-bit process, the x86 folder has its own
                    // variable.
                    if ( Is64BitProcess || !String.IsNullOrEmpty( Environment.GetEnvironmentVariable( "PROCESSOR_ARCHITEW6432" ) ) )
                    {
                        _programFilesx86 = Environment.GetEnvironmentVariable( "ProgramFiles(x86)" );
                    }
                    else
                    {
                        _programFilesx86 = Environment.GetEnvironmentVariable( "ProgramFiles" );
                    }
                }
                return _programFilesx86;
            }
        }

        #endregion
    }
}
