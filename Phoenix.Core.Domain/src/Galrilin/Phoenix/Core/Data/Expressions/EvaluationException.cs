/*
 * Has the same constructor set as the other expression exceptions: message, message with inner
 * exception, and the protected serialization constructor, each handing its arguments unchanged to
 * ExpressionException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    [Serializable]
    public class EvaluationException : ExpressionException
    {
        public EvaluationException(ResourceString message)
            : base(message)
        {
        }
        protected EvaluationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public EvaluationException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
