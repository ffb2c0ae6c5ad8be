using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Jobs
{
    /// <summary>
    /// This exception object is used to indicate that the job came from a location that the service either accepts no jobs from or doesn't accept jobs for ceratin user group. 
    /// </summary>
    [Serializable]
    public class ServiceRequestDeniedException : LocalizableException
    {
        /// <summary>
        /// Localizable message for a job rejected by the service.
        /// </summary>
        public ServiceRequestDeniedException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected ServiceRequestDeniedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ServiceRequestDeniedException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }
}
