/*
 * Exception type with no members of its own: it passes a ResourceString message, optionally with
 * an inner exception, to LocalizableException. Its protected constructor lets serialized instances
 * be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Services
{
    [Serializable]
    public class ServiceUnavailableException : LocalizableException
    {
        public ServiceUnavailableException(ResourceString resourceMessage)
            : base(resourceMessage)
        {

        }
        protected ServiceUnavailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        public ServiceUnavailableException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {

        }
    }
}
