/*
 * Mapping-level localizable exception that adds no state: its three constructors pass a
 * ResourceString message, an optional inner exception, or serialization data straight to
 * LocalizableException.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Mapping
{
    [Serializable]
    public class DuplicateMappingContextException : LocalizableException
    {
        public DuplicateMappingContextException(ResourceString message)
            : base(message)
        {
        }

        protected DuplicateMappingContextException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DuplicateMappingContextException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
