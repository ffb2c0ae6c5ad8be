/*
 * Exception that carries a localizable resource message, with an optional inner exception. It can
 * be rebuilt from serialized data, as its Serializable attribute requires.
 */
using System;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
    /// <summary>
    /// Front end thread validation exception
    /// </summary>
    [Serializable]
    public class WorkflowThreadException : LocalizableException 
    {
        public WorkflowThreadException(ResourceString resourceMessage) : base(resourceMessage)
        {
        }

        /// <summary>
        /// The serialization infrastructure calls this to restore the exception; it passes the
        /// stored data to the base.
        /// </summary>
        protected WorkflowThreadException(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public WorkflowThreadException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
        {
        }
    }
}
