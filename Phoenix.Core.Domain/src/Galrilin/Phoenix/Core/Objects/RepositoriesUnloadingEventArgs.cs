using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Provides event logic to the Repository about to unload event.
    /// The method passed in gives you an opportunity to cancel the unloading process.
    /// </summary>
    public class RepositoriesUnloadingEventArgs : EventArgs
    {
        /// <summary>
        /// Whether or not to continue on with the unload
        /// </summary>
        private bool continueWithUnload = true;

	    /// <summary>
	    /// Holds the caller's list itself rather than a copy, so handlers see, and can change, the
	    /// same list the caller holds.
	    /// </summary>
	    private IList<IRepository> repositories;

      /// <summary>
      /// Construct the <see cref="RepositoriesUnloadingEventArgs"/>
      /// </summary>
      /// <param name="repositories">Repositories that are being unloaded.</param>
      public RepositoriesUnloadingEventArgs(IList<IRepository> repositories)
        {
	      this.repositories = repositories;
        }

	    public IList<IRepository> Repositories
	    {
		    get { return repositories; }
	    }


        /// <summary>
        /// Get/Set whether or not to continue on with the unload
        /// </summary>
        public bool ContinueWithUnload
        {
            // Starts true, so unloading proceeds unless a handler sets it to false. A later
            // handler can set it back, and the last write wins.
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
