using System;
using Galrilin.Phoenix.Core.Objects.Executable;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
    /// <summary>
    /// TextObjectParameterId objects are a the object-based knowledge
    /// of a TextObjectParameter.   They allow the Plugin to know
    /// about the input in a loosley-coupled way and are transparent
    /// to Plugin authors.
    /// <seealso cref="TextObjectParameterId"/>
    /// </summary>
    [Serializable]
    public class TextObjectParameterId : ParameterIdBase, ITextObjectParameterId
    {
        /// <summary>
        /// Constructs an instance base on
        /// </summary>
        public TextObjectParameterId(Guid id, Guid executableId)
            : base(id, executableId)
        {
        }

        /// <summary>
        /// Required implementation for base-class ISerializable 
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Steraming context for the deserialization</param>
        protected TextObjectParameterId(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Returns the ITextObjectParameter for this object
        /// </summary>
        public ITextObjectParameter GetTextObjectParameter()
        {
            // The "as" cast returns null when the resolved parameter is not an
            // ITextObjectParameter, so callers must check for null.
            return GetParameter() as ITextObjectParameter;
        }
    }
}
