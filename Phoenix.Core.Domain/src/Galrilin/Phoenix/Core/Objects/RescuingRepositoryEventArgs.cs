using System;
using Galrilin.Phoenix.Core.Objects.Common;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Cancel starts false and has a plain setter, so the last handler to write it decides whether
    /// the rescue goes ahead.
    /// </summary>
    public class RescuingRepositoryEventArgs : EventArgs
    {
        /// <summary>
        /// Whether or not to cancel the rescuing of the repository
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Repository that we are rescuing or attempting to rescue.
        /// </summary>
        private IRepository repository;

        /// <summary>
        /// Construct the <see cref="RescuingRepositoryEventArgs"/>
        /// </summary>
        /// <param name="repository">Repository we are rescuing.</param>
        public RescuingRepositoryEventArgs(IRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Get/Set whether or not to cancel the rescuing of the repository
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// Get the repository we are rescuing
        /// </summary>
        public IRepository Repository
        {
            get { return repository; }
        }
    }
}
