/*
 * Localizable exception with the usual message, message-plus-inner and serialization constructors;
 * it derives from LocalizableException directly, so a catch for ExpressionException does not
 * receive it.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    [Serializable]
    public class FunctionRegistrationException : LocalizableException
    {
        public FunctionRegistrationException(ResourceString message)
            : base(message)
        {
        }
        protected FunctionRegistrationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public FunctionRegistrationException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
