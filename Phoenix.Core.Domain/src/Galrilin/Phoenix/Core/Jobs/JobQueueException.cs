/*
 * Localizable exception that also records the address of the job queue involved. The address
 * defaults to an empty string and is set by both message constructors.
 */
using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Jobs
{
    [Serializable]
    public class JobQueueException : LocalizableException
    {
        private string address = string.Empty;

        public JobQueueException(ResourceString resourceMessage, string address)
            : base(resourceMessage)
        {
            this.address = address;
        }

        /// <summary>
        /// This constructor itself does not read the address from info.
        /// </summary>
        protected JobQueueException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public JobQueueException(ResourceString resourceMessage, Exception innerException, string address)
            : base(resourceMessage, innerException)
        {
            this.address = address;
        }
    }
}
