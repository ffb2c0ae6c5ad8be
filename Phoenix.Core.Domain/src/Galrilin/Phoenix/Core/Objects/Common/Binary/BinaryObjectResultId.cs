/*
 * Identifies a binary result by its own id and its executable's id, and resolves back to the
 * result, giving null when the resolved result is not a BinaryObjectResult.
 */
using System;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
	[Serializable]
	public class BinaryObjectResultId : ResultIdBase
	{
		public BinaryObjectResultId(Guid id, Guid executableId) :
			base(id, executableId)
		{
		}

		#region Constructors - Serialization

		protected BinaryObjectResultId(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
			{
			}

		#endregion

		public BinaryObjectResult GetBinaryObjectResult()
		{
			return this.GetResult() as BinaryObjectResult;
		}
	}
}
