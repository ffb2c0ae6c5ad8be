using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;
using System;

namespace Galrilin.Phoenix.Core.Services
{
    /// <summary>
    /// Base service class implementation
    /// </summary>
    [DoNotRekey(true)]
    public abstract class ServiceBase : IService
    {
        // Flags which indicates the service state
        private bool isStarting;
        private bool isStarted;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceBase()
        {
        }

        /// <summary>
        /// Provides service name
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Provides service version
        /// </summary>
        public abstract string Version { get; }

        /// <summary>
        /// Starts a service and initiates all inner operations.
        /// </summary>
        public void Start()
        {
            // Starting again is a no-op, so event handlers are never subscribed twice.
            if (isStarted == false)
            {
                // isStarting keeps IsAvailable true while DoStart runs, so code called from
                // DoStart sees the service as available.
                isStarting = true;
                try
                {
                    DoStart();
                }
                finally
                {
                    isStarting = false;
                }
                // The flag is set only after DoStart returns; if DoStart throws, the service stays
                // not started.
                isStarted = true;
                ServiceManager.GetServiceManager().Started += serviceManagerStarted;
                ServiceManager.GetServiceManager().Stopping += serviceManagerStopping;
                // If configuration is already up, the hook runs at once; otherwise it waits for
                // the event, which unsubscribes after one call.
                if (ServiceManager.IsConfigurationServiceAvailable)
                {
                    DoConfigurationServiceStarted();
                }
                else
                {
                    ServiceManager.GetServiceManager().ConfigurationServiceStarted += configurationServiceStarted;
                }
                ServiceManager.GetServiceManager().ConfigurationServiceStopping += configurationServiceStopping;
            }
        }

        /// <summary>
        /// Derived services return false to refuse stopping.
        /// </summary>
        public virtual bool CanStop()
        {
            return true;
        }

        /// <summary>
        /// Stops a service and destroyes all inner operations.
        /// </summary>
        public void Stop()
        {
            // Stopping a service that is not started is a no-op.
            if (isStarted == true)
            {
                DoStop();
                isStarted = false;

                // All handlers are removed here, so no hook runs after Stop; removing a handler
                // that already unsubscribed is harmless.
                ServiceManager.GetServiceManager().Started -= serviceManagerStarted;
                ServiceManager.GetServiceManager().ConfigurationServiceStarted -= configurationServiceStarted;
                ServiceManager.GetServiceManager().Stopping -= serviceManagerStopping;
                ServiceManager.GetServiceManager().ConfigurationServiceStopping -= configurationServiceStopping;
            }
        }

        /// <summary>
        /// Determines if a service is started.
        /// </summary>
        public bool IsAvailable
        {
            // True while DoStart is running and after Start has finished, until Stop.
            get { return isStarted || isStarting; }
        }

        /// <summary>
        /// Clears the application status message.
        /// </summary>
        protected void ClearStatusMessage()
        {
            ServiceManager.GetServiceManager().PostStatusMessage(ResourceString.Empty);
        }
        protected void PostStatusMessage(ResourceString message)
        {
            ServiceManager.GetServiceManager().PostStatusMessage(message);
        }

        /// <summary>
        /// Virtual method by default, which starts all inner service operations.
        /// </summary>
        protected virtual void DoStart()
        {
        }

        /// <summary>
        /// Virtual method by default, which stops all inner service operations.
        /// </summary>
        protected virtual void DoStop()
        {
        }

        /// <summary>
        /// Virtual method, called when service manager is started.
        /// </summary>
        protected virtual void DoServiceManagerStarted()
        {
        }

        /// <summary>
        /// Virtual method, called when service manager is stopping.
        /// </summary>
        protected virtual void DoServiceManagerStopping()
        {
        }

        /// <summary>
        /// Virtual method, called when configuration service is started.
        /// </summary>
        protected virtual void DoConfigurationServiceStarted()
        {
        }

        /// <summary>
        /// Virtual method, called when configuration service is stopping.
        /// </summary>
        protected virtual void DoConfigurationServiceStopping()
        {
        }

        /// <summary>
        /// Service manager started event handler
        /// </summary>
        /// <param name="sender">Sender object (ServiceManager)</param>
        /// <param name="e">No event arguments</param>
        private void serviceManagerStarted(object sender, EventArgs e)
        {
            DoServiceManagerStarted();

            // One-shot handler: it unsubscribes after the first call.
            ServiceManager.GetServiceManager().Started -= serviceManagerStarted;
        }

        /// <summary>
        /// Service manager stopping event handler
        /// </summary>
        /// <param name="sender">Sender object (ServiceManager)</param>
        /// <param name="e">No event arguments</param>
        private void serviceManagerStopping(object sender, EventArgs e)
        {
            DoServiceManagerStopping();

            // It unsubscribes, so Stop's later removal of this handler is harmless.
            ServiceManager.GetServiceManager().Stopping -= serviceManagerStopping;
        }

        /// <summary>
        /// Configuration service started event handler
        /// </summary>
        /// <param name="sender">Sender object (ServiceManager)</param>
        /// <param name="e">No event arguments</param>
        private void configurationServiceStarted(object sender, EventArgs e)
        {
            DoConfigurationServiceStarted();

            // One-shot handler, so the configuration-started hook runs at most once for each
            // Start.
            ServiceManager.GetServiceManager().ConfigurationServiceStarted -= configurationServiceStarted;
        }

        /// <summary>
        /// Configuration service stopping event handler
        /// </summary>
        /// <param name="sender">Sender object (ServiceManager)</param>
        /// <param name="e">No event arguments</param>
        private void configurationServiceStopping(object sender, EventArgs e)
        {
            DoConfigurationServiceStopping();

            // One-shot handler; Stop's later removal is harmless.
            ServiceManager.GetServiceManager().ConfigurationServiceStopping -= configurationServiceStopping;
        }
    }
}
