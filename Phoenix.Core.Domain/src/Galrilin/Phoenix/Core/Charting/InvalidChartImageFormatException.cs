/*
 * Localizable exception type built from a resource message, with an optional inner exception; the
 * protected constructor rebuilds it during deserialization.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Charting
{
    [Serializable]
    public class InvalidChartImageFormatException:LocalizableException
    {
        public InvalidChartImageFormatException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidChartImageFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public InvalidChartImageFormatException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }
}
