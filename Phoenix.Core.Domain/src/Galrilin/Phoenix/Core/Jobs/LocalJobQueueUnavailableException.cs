/*
 * Localizable exception that bundles an array of JobQueueException objects, which callers can
 * inspect through ServerExceptions.
 */
using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Jobs
{
    [Serializable]
    public class LocalJobQueueUnavailableException : LocalizableException
    {
        /// <summary>
        /// Stored as passed, so it may be null and it shares the caller's array rather than a copy.
        /// </summary>
        private JobQueueException[] serverExceptions;

        public LocalJobQueueUnavailableException(ResourceString resourceMessage, JobQueueException[] serverExceptions)
            : base(resourceMessage)
        {
            this.serverExceptions = serverExceptions;
        }

        /// <summary>
        /// This constructor itself does not set serverExceptions.
        /// </summary>
        protected LocalJobQueueUnavailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public LocalJobQueueUnavailableException(ResourceString resourceMessage, Exception innerException, JobQueueException[] serverExceptions)
            : base(resourceMessage, innerException)
        {
            this.serverExceptions = serverExceptions;
        }

        public JobQueueException[] ServerExceptions
        {
            get { return serverExceptions; }
        }
    }
}
