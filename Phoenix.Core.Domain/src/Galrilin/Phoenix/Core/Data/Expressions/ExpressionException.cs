/*
 * Common base of the calculation, conversion and evaluation exceptions in this namespace; it adds
 * no state and forwards the message, inner exception or serialization data to
 * LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    [Serializable]
    public class ExpressionException : LocalizableException
    {
        public ExpressionException(ResourceString message)
            : base(message)
        {
        }
        protected ExpressionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public ExpressionException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
