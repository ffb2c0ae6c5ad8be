using System;
using Galrilin.Phoenix.Core.Objects.Common;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Root is stored as ProjectRootObject but exposed only as IObject, so callers must cast to
    /// reach root-specific members.
    /// </summary>
    public class RepositoryUnloadedEventArgs : EventArgs
    {
        /// <summary>
        /// Root object where the repository information is located.
        /// </summary>
        private ProjectRootObject root;
        
        /// <summary>
        /// Repository that was unloaded.
        /// </summary>
        private IRepository repository;

        /// <summary>
        /// Construct the <see cref="RepositoryUnloadedEventArgs"/>
        /// </summary>
        /// <param name="repository">Repository that was unloaded.</param>
        /// <param name="root">Root object where the repository information is located.</param>
        public RepositoryUnloadedEventArgs(ProjectRootObject root, IRepository repository)
        {
            this.root = root;
            this.repository = repository;
        }

        public IObject Root
        {
            get { return root; }
        }

        public IRepository Repository
        {
            get { return repository; }
        }
    }
}
