using System;

namespace Galrilin.Phoenix.Core.Services
{
    /// <summary>
    /// Service event arguments
    /// </summary>
    public class ServiceEventArgs : EventArgs
    {
        // Local vars
        private IService service;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service">Service object</param>
        public ServiceEventArgs(IService service)
        {
            // The service is stored as given, with no null check.
            this.service = service;
        }

        /// <summary>
        /// Provides service object
        /// </summary>
        public IService Service
        {
            get { return service; }
        }
    }
}
