/*
 * Carries a ResourceString message, with an optional inner exception, up to ExpressionException;
 * the protected constructor rebuilds it from SerializationInfo, and a catch for
 * ExpressionException also receives it.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    [Serializable]
    public class CalculationException : ExpressionException
    {
        public CalculationException(ResourceString message)
            : base(message)
        {
        }
        protected CalculationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CalculationException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
