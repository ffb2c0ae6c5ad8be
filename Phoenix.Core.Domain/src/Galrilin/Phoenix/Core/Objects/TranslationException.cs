/*
 * Localizable exception carrying a ResourceString message, with an optional inner exception and
 * the serialization constructor used to rebuild it from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    [Serializable]
    public class TranslationException : LocalizableException
    {
        public TranslationException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        public TranslationException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }

        protected TranslationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
