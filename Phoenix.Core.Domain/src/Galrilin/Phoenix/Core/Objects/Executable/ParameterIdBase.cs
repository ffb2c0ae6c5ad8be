using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    /// <summary>
    /// Base type of IParameterId
    /// </summary>
    [Serializable()]
    public abstract class ParameterIdBase : ExecutableComponentIdBase, IParameterId
    {
        public ParameterIdBase(Guid id, Guid executableId) : base(id, executableId)
        {
        }

        /// <summary>
        /// Constructor used during deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ParameterIdBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Convenience method, asks the owning executable for the parameter with this Id
        /// </summary>
        /// <returns>The Parameter associated with this ParameterId</returns>
        public IParameter GetParameter()
        {
            // Returns null when the id has no owner.
            IParameter result = null;
            IExecutable owner = GetOwner();

            if (owner != null)
            {
                result = owner.GetParameter(Id);
            }

            return result;
        }
    }
}
