/*
 * A serializable exception whose message is a localizable ResourceString. Every constructor passes
 * its arguments unchanged to LocalizableException.
 */
using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
    [Serializable]
    public class WorkflowIntegrityException : LocalizableException
    {
        public WorkflowIntegrityException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        /// <summary>
        /// Used when the exception is deserialized; it restores the state that the base class
        /// saved.
        /// </summary>
        protected WorkflowIntegrityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public WorkflowIntegrityException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }
}
