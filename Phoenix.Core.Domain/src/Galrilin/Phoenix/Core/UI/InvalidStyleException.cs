/*
 * A LocalizableException subtype whose constructors all forward unchanged to the base. Its message
 * therefore comes from the given ResourceString, and it serializes the same way as the base.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{
    [Serializable]
    public class InvalidStyleException : LocalizableException
    {
        #region Constructors

        public InvalidStyleException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected InvalidStyleException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        public InvalidStyleException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException)
        {
        }

        #endregion
    }
}
