/*
 * Abstract identifier of an executable's result that can resolve itself to the result object by
 * asking its owning executable.
 */
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	[Serializable]
	public abstract class ResultIdBase : ExecutableComponentIdBase, IResultId
	{
		#region Constructors (2) 

		public ResultIdBase(Guid id, Guid executableId) : base(id, executableId) {}
		/// <summary>
		/// constructor used for serialization
		/// </summary>
		protected ResultIdBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion Constructors 

		#region Methods (1) 

		// Public Methods (1) 

        public IResult GetResult()
        {
            IResult result = null;
            // Returns null when no owner executable is found; otherwise the executable's
            // GetResult, called with this id's Id, decides the result.
            IExecutable executable = GetOwner();
            if (executable != null)
            {
                result = executable.GetResult(Id);
            }
            return result;
        }

		#endregion Methods 
	}
}
