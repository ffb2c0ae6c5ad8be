using System;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Provides event logic to the Repository about to unload event.
    /// The method passed in gives you an opportunity to cancel the unloading process.
    /// </summary>
    public class RepositoryUnloadingEventArgs : EventArgs
    {
        /// <summary>
        /// Whether or not to continue on with the unload
        /// </summary>
        private bool continueWithUnload = true;

        /// <summary>
        /// Repository that we are asked to unload.
        /// </summary>
        private IRepository repository;

        /// <summary>
        /// Root object where the repository information is located.
        /// </summary>
        private ProjectRootObject root;
        
        /// <summary>
        /// Construct the <see cref="RepositoryUnloadingEventArgs"/>
        /// </summary>
        /// <param name="repository">Repository that is being unloaded.</param>
        /// <param name="root">Root object where the repository information is located.</param>
        public RepositoryUnloadingEventArgs(ProjectRootObject root, IRepository repository)
        {
            // Both arguments are stored without checks and may be null. Note that root comes
            // before repository in the parameter list.
            this.root = root;
            this.repository = repository;
        }

        /// <summary>
        /// Get the root object where the repository information is located.
        /// </summary>
        public IObject Root
        {
            // Exposed only as IObject; cast to ProjectRootObject for root-specific members.
            get { return root; }
        }

        /// <summary>
        /// Get the repository being unloaded.
        /// </summary>
        public IRepository Repository
        {
            get { return repository; }
        }

        /// <summary>
        /// Get/Set whether or not to continue on with the unload
        /// </summary>
        public bool ContinueWithUnload
        {
            // Defaults to true, so the unload proceeds unless a handler sets false. A later
            // handler can set it back to true, and the last write wins.
            get { return continueWithUnload; }
            set
            {
                if (value != continueWithUnload)
                {
                    continueWithUnload = value;
                }
            }
        }
    }
}
