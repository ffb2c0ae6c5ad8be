/*
 * Three localizable exceptions used by transformations. TransformationNotPreparedException derives
 * from TransformationException, so a catch for the latter also receives it.
 * TransformationValidationException derives from LocalizableException and needs its own handler.
 * In TransformationBase, Validate throws the validation type, and Transform throws the other two.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
    [Serializable]
    public class TransformationException : LocalizableException
    {
        public TransformationException(ResourceString message)
            : base(message)
        {
        }
        protected TransformationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public TransformationException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
    /// <summary>
    /// Raised when a required setting, such as the new column name or a column parameter, is
    /// missing at transform time.
    /// </summary>
    [Serializable]
    public class TransformationNotPreparedException : TransformationException
    {
        public TransformationNotPreparedException(ResourceString message)
            : base(message)
        {
        }
        protected TransformationNotPreparedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public TransformationNotPreparedException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
    /// <summary>
    /// Separate from the TransformationException branch; Validate and the DoValidate checks throw
    /// it, while Transform does not.
    /// </summary>
    [Serializable]
    public class TransformationValidationException : LocalizableException
    {
        public TransformationValidationException(ResourceString message)
            : base(message)
        {
        }
        protected TransformationValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public TransformationValidationException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
