/*
 * Passes a ResourceString message, or serialization data when rebuilt, to ExpressionException;
 * unlike the sibling expression exceptions it has no constructor that takes an inner exception.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    [Serializable]
    public class ConversionException : ExpressionException
    {
        public ConversionException(ResourceString message)
            : base(message)
        {
        }
        protected ConversionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
