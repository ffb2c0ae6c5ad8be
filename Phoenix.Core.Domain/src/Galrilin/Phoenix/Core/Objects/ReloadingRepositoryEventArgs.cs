using System;
using Galrilin.Phoenix.Core.Objects.Common;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Provides event logic to the reloading repositories.  This is used prior to reloading all the repositories.
    /// </summary>
    public class ReloadingRepositoryEventArgs : EventArgs
    {
        /// <summary>
        /// Whether or not to cancel the reloading of the repository
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Repository that we are reloading or attempting to reload.
        /// </summary>
        private IRepository repository;

        /// <summary>
        /// Construct the <see cref="ReloadingRepositoryEventArgs"/>
        /// </summary>
        /// <param name="repository">Repository we are reloading.</param>
        public ReloadingRepositoryEventArgs(IRepository repository)
        {
            // Cancel starts false, so reloading proceeds unless a handler sets it.
            this.repository = repository;
        }

        /// <summary>
        /// Get/Set whether or not to cancel the reloading of the repository
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set
            {
                // This flag can be set back to false, so a later handler can undo an earlier
                // handler's cancel.
                if (value != cancel)
                {
                    cancel = value;
                }
            }
        }

        /// <summary>
        /// Get the repository we are reloading
        /// </summary>
        public IRepository Repository
        {
            get { return repository; }
        }
    }
}
