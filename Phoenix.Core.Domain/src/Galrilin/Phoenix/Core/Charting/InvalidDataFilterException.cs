/*
 * Localizable exception for data filter errors that can be raised with a default charting message
 * or a caller-supplied one, optionally wrapping an inner exception.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Charting
{
    [Serializable]
    public class InvalidDataFilterException : LocalizableException
    {
        [NonSerialized]
        private static ResourceString defaultMessage;

        /// <summary>
        /// Runs once before the type is first used, so the parameterless constructor always finds
        /// the default message already loaded.
        /// </summary>
        static InvalidDataFilterException()
        {
            defaultMessage = ResourceStringHelper.GetChartingResourceString("invalid.data.filter.message");
        }

        public InvalidDataFilterException()
            : base(defaultMessage)
        {
        }

        public InvalidDataFilterException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidDataFilterException(SerializationInfo info, StreamingContext context) : base(info, context){}

        public InvalidDataFilterException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }
}
