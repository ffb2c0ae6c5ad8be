/*
 * Defines the common lifecycle of a plugin. Public Start and Stop wrap the abstract DoStart and
 * DoStop hooks that subclasses implement. Both record the outcome through setNewState, which
 * stores the new state and reason and raises StateChanged only when the state actually changes.
 * When a hook throws, a failed state carrying the exception message is recorded and the exception
 * is rethrown to the caller. The load-at-startup flag is kept by the plugin service rather than
 * the instance. The installation directory and assembly path are worked out from the plugin's
 * assembly on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Exceptions;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Serializable;

namespace Galrilin.Phoenix.Core.Plugins
{
    public abstract class PluginBase:IPlugin
    {
        #region Data members

        /// <summary>
        /// Both fields are written by setNewState and also directly by the public State and
        /// StateReason setters.
        /// </summary>
        PluginState state;
        ResourceString stateReason;
        private string installationDirectory;
        private string assemblyPath;
        private IManifest manifest;

        #endregion

        #region Constructors and initialization

        /// <summary>
        /// A new plugin starts as Uninitialized with an empty reason.
        /// </summary>
        public PluginBase():this(PluginState.Uninitialized, ResourceString.Empty){}

        public PluginBase(PluginState state, ResourceString stateReason)
        {
            this.state = state;
            this.stateReason = stateReason;
        }

        #endregion Constructors and initialization

        #region Public,Protected and Internal members
        #region Events
        /// <summary>
        /// These private delegates back the public events below, so the class can null-check and
        /// invoke them directly.
        /// </summary>
        private event PluginEventHandler loadOnStartupChanged;
        private event PluginEventHandler stateChanged;

        public event PluginEventHandler StateChanged { add { this.stateChanged += value; } remove { this.stateChanged -= value; } }
        public event PluginEventHandler LoadOnStartupChanged { add { this.loadOnStartupChanged += value; } remove { this.loadOnStartupChanged -= value; } }
        #endregion
        #region Properties

        public abstract Guid Id
        {
            get;
        }

        public abstract IPluginInfo Information
        {
            get;
        }

        /// <summary>
        /// The flag is read from and written to ServiceManager.PluginService, not this instance.
        /// The setter raises LoadOnStartupChanged after every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool LoadOnStartup
        {
            get
            {
                return ServiceManager.PluginService.GetLoadAtStartup(this);
            }

            set
            {
                ServiceManager.PluginService.SetLoadAtStartup(this, value);
                if (this.loadOnStartupChanged != null)
                {
                    this.loadOnStartupChanged(this, new PluginEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Assigning here neither raises StateChanged nor touches StateReason; only Start and Stop
        /// notify listeners.
        /// </summary>
        public PluginState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        public IManifest Manifest
        {
            get
            {
                return manifest;
            }
            set
            {
                this.manifest = value;
            }
        }

        public ResourceString StateReason
        {
            get
            {
                return stateReason;
            }
            set
            {
                stateReason = value;
            }
        }

        /// <summary>
        /// Maps the current state to localized text from the plugin resources. Any state without a
        /// case yields ResourceString.Empty.
        /// </summary>
        public ResourceString StateDescription
        {
            get
            {
                ResourceString rs = null;

                switch (state)
                {
                    case PluginState.Uninitialized:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.uninitialized");
                        break;

                    case PluginState.Started:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.started");
                        break;

                    case PluginState.Stopped:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.stopped");
                        break;

                    case PluginState.FailedComRegistration:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.failed.during.com.registration");
                        break;

                    case PluginState.FailedToLoad:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.failed.to.load");
                        break;

                    case PluginState.FailedToStart:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.failed.to.start");
                        break;

                    case PluginState.FailedToStop:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.failed.to.stop");
                        break;

                    case PluginState.LicenseNotObtained:
                        rs = ResourceStringHelper.GetPluginsResourceString("plugin.state.license.not.obtained");
                        break;

                    default:
                        rs = ResourceString.Empty;
                        break;
                }

                return rs;
            }
        }

        #endregion

        #region Methods

        protected abstract void DoStart();

        protected abstract void DoStop();

        /// <summary>
        /// DoStart runs whatever the current state is. If it throws, the state becomes
        /// FailedToStart with the exception message, and the bare throw keeps the original stack
        /// trace.
        /// </summary>
        public void Start()
        {
            try
            {
                this.DoStart();
                this.setNewState(PluginState.Started, ResourceString.Empty);
            }
            catch(Exception ex)
            {
                this.setNewState(PluginState.FailedToStart,
                    ResourceStringHelper.GetPluginsResourceString("failed.to.start.plugin", ex.Message));
                throw;
            }
        }

        /// <summary>
        /// DoStop runs only from Started. From any other state, for example Stopped or
        /// FailedToStart, Stop does nothing and raises no event.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (this.state == PluginState.Started)
                {
                    this.DoStop();
                    setNewState(PluginState.Stopped, ResourceString.Empty);
                }
            }
            catch(Exception ex)
            {
                this.setNewState(PluginState.FailedToStop,
                    ResourceStringHelper.GetPluginsResourceString("failed.to.stop.plugin", ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Gets installation directory of the plugin.
        /// </summary>
        /// <value>Installation directory of the plugin.</value>
        public string InstallationDirectory
        {
            get
            {
                // Uses the assembly of the runtime subclass, not this base class, turning its
                // CodeBase URI into a local path. A plugin in C:\Plugins\A.dll gives C:\Plugins
                // here and C:\Plugins\A.dll from AssemblyPath.
                if (installationDirectory == null)
                {
                    System.Uri uri = new Uri(Assembly.GetAssembly(GetType()).CodeBase);
                    installationDirectory = Path.GetDirectoryName(uri.LocalPath);
                }

                return installationDirectory;
            }
        }

        /// <summary>
        /// Gets full path to  plugin assembly (including assembly name with extension).
        /// E.g. "C:\Program Files\Galrilin\WinNonLin\PluginAssembly.dll"
        /// </summary>
        /// <value>Full path to plugin assembly including assembly name with extension.</value>
        public string AssemblyPath
        {
            get
            {
                if (assemblyPath == null)
                {
                    System.Uri uri = new Uri(Assembly.GetAssembly(GetType()).CodeBase);
                    assemblyPath = uri.LocalPath;
                }

                return assemblyPath;
            }
        }

        /// <summary>
        /// Returning false lets every object be serialized; subclasses return true for objects to
        /// leave out.
        /// </summary>
        public virtual bool SkipOnSerialization(IObject obj)
        {
            //serialize all objects by default
            return false;
        }

        /// <summary>
        /// By default no dependent libraries are reported.
        /// </summary>
        public virtual IEnumerable<string> DependentLibs => Enumerable.Empty<string>();

        #endregion

        #endregion

        #region Private and helper members

        /// <summary>
        /// When the new state equals the current one, nothing is stored, so the reason is also left
        /// unchanged. For example, two successful Start calls raise StateChanged only once.
        /// </summary>
        private void setNewState(PluginState state, ResourceString reason)
        {
            if (this.state != state)
            {
                this.state = state;
                this.stateReason = reason;

                if (this.stateChanged != null)
                {
                    this.stateChanged(this, new PluginEventArgs(this));
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Carries the plugin that raised a StateChanged or LoadOnStartupChanged event.
    /// </summary>
    public class PluginEventArgs:EventArgs
    {
        private readonly IPlugin plugin;

        public PluginEventArgs(IPlugin plugin)
        {
            this.plugin = plugin;
        }

        public IPlugin Plugin
        {
            get
            {
                return plugin;
            }
        }

    }
    /// <summary>
    /// A marker attribute with no members. Inherited = true makes subclasses of a marked class
    /// carry it too when attributes are looked up with inheritance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class SystemPluginAttribute : Attribute
    {

    }
}
