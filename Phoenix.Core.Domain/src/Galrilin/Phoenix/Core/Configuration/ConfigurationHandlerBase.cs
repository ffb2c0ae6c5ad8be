/*
 * Base for configuration handlers. Subclasses supply the editing Control, ApplyChanges,
 * ApplyDefaults, and the name and configuration path; this class fetches those last two on first
 * read and caches them. By default Start and Stop do nothing, Validate passes and IconIndex is -1,
 * so a subclass overrides only what it needs.
 */
using System;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Configuration
{
    public abstract class ConfigurationHandlerBase : IConfigurationHandler
    {
        private ResourceString _name;
        private ResourceString _configurationPath;

        #region abstract accessors
        public abstract Control Control
        {
            get;
        }
        #endregion

        #region abstract methods
        public abstract void ApplyChanges();

        public abstract void ApplyDefaults();

        protected abstract ResourceString GetName();

        protected abstract ResourceString GetConfigurationPath();
        #endregion

        #region IConfigurationHandler properties
        public ResourceString Name
        {
            get
            {
                // GetName runs on first access and its result is kept. If it returns null, it is
                // called again on the next read.
                if (_name == null)
                {
                    _name = GetName();
                }
                return _name;
            }
        }

        public virtual System.Int32 IconIndex
        {
            get { return -1; }
        }

        public ResourceString ConfigurationPath
        {
            get
            {
                // Same caching as Name, using GetConfigurationPath.
                if (_configurationPath == null)
                {
                    _configurationPath = GetConfigurationPath();
                }
                return _configurationPath;
            }
        }
        #endregion

        #region IConfigurationHandler Methods
        /// <summary>
        /// Starts the configuration handler
        /// </summary>
        public virtual void Start()
        {
        }

        /// <summary>
        /// Stops the configuration handler
        /// </summary>
        public virtual void Stop()
        {
        }

        /// <summary>
        /// Validates the configuration handler.  This method will be
        /// called when the containing framework wishes to verify the
        /// contents of the configuration handler.
        /// </summary>
        /// <returns>true if validation passed, false otherwise</returns>
        public virtual bool Validate()
        {
            // A handler that does not override this always passes validation.
            return true;
        }
        #endregion

        protected ConfigurationHandlerBase()
        {
        }
    }

    /// <summary>
    /// Carries no data beyond EventArgs.
    /// </summary>
    public class ConfigurationEventArgs : EventArgs
    {
        public ConfigurationEventArgs()
        {
        }
    }
}
