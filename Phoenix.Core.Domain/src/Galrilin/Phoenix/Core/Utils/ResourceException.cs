/*
 * Exception whose message is a ResourceString; each constructor passes its arguments straight to
 * LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// General ApplicationException
    /// </summary>
    [Serializable]
    public class ResourceException : LocalizableException
    {
        public ResourceException(ResourceString resourceMessage) : base(resourceMessage)
        {
        }

        /// <summary>
        /// Used by runtime serialization to rebuild the exception from stored data; it is
        /// protected, so only this class and its subclasses can call it.
        /// </summary>
        protected ResourceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ResourceException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }
}
