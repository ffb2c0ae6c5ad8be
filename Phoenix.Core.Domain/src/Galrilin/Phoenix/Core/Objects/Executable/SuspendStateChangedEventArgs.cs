/*
 * Event data reporting whether something is now suspended, along with the suspendable operation
 * involved; both values are set once in the constructor.
 */
using System;

using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class SuspendStateChangedEventArgs : EventArgs
    {
        #region Default Constructors (1) 

        public SuspendStateChangedEventArgs(bool isSuspended, ISuspendableOperation operation)
        {
            this.isSuspended = isSuspended;
            this.operation = operation;
        }

        #endregion Default Constructors 


        #region Properties (2) 
        private bool isSuspended;

        public bool IsSuspended
        {
            get { return isSuspended; }
        }

        /// <summary>
        /// Stored without checks, so it is null if the raiser passes none.
        /// </summary>
        private ISuspendableOperation operation;
        public ISuspendableOperation Operation
        {
            get { return operation; }
        }

        #endregion Properties 
    }
}
